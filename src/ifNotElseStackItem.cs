/*
 * Records one if or ifnot block for a button: its type, number and mode, fixed at construction,
 * plus an else flag that can change later.
 */
namespace CalroDor
{
    public class ifNotElseStackItem
    {

        protected buttontype bType;
        protected int bNum;
        protected buttonmode bMode; // if or ifnot

        public ifNotElseStackItem(buttontype _ifNotElseType, int _bNum,buttonmode _ifOrIfnot)
        {
          bType = _ifNotElseType;
          bNum = _bNum;
          bMode = _ifOrIfnot;
        }


        /// <summary>
        /// Defaults to false and is settable afterwards; ToString prints it as else = true or else
        /// = false.
        /// </summary>
        public bool elseMode { get; set; }

        public buttontype BType { get { return bType; } }

        public int BNum { get { return bNum; } }

        public buttonmode BMode { get { return bMode; } }

        public override string ToString()
        {
            return bType.ToString() +" "+ bNum.ToString() +" "+ bMode.ToString() + " " +(elseMode?"else = true":"else = false");
        }


    }
}
