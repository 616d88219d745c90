/*
 * Adds the condition's evaluated result to an if or ifnot record, fixed at construction and
 * readable through Logicvalue.
 */
namespace CalroDor
{
    public class ineRuntimeStackItem:ifNotElseStackItem
    {


        protected bool logicvalue;

        public ineRuntimeStackItem(buttontype _btype, int _bNum, buttonmode _bmode, bool _logicvalue) : base(_btype, _bNum, _bmode)
        {
            logicvalue = _logicvalue;
        }

        public bool Logicvalue
        {
            get { return logicvalue; }
        }

    }
}
