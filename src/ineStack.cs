/*
 * A list-backed stack of runtime if or ifnot items whose last list element is the top. Pushing
 * ignores null, and popping or peeking an empty stack returns null. deepLogicVal combines every
 * level into one truth value, while deepLogicValAlt reads only the top item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CalroDor
{
    public class ineStack
    {

        public int Count { get { return ineStackList.Count(); } }

        public void Clear()
        {
            ineStackList.Clear();
        }

        public void inePush(ineRuntimeStackItem inertsi)
        {
            if (inertsi != null)
                ineStackList.Add(inertsi);
        }

        public ineRuntimeStackItem inePop()
        {
            if (ineStackList.Count > 0)
            {
                ineRuntimeStackItem thevalue = ineStackList.Last<ineRuntimeStackItem>();
                ineStackList.RemoveAt(ineStackList.Count - 1);
                return thevalue;
            }
            else
                return null;

        }

        public bool deepLogicVal
        {
            get
            {
                // An empty stack has no enclosing condition, so the result is true.
                if (Count == 0) return true;
                bool lVal = true;

                foreach (ineRuntimeStackItem item in ineStackList)
                {
                    // Each level counts as its value flipped when in else mode, and one false
                    // level makes the whole result false; for example, items (true, else) and
                    // (true, no else) give false and true, which is false.
                    lVal &= item.Logicvalue ^ item.elseMode;
                }
                return lVal;
            }
        }


        public bool deepLogicValAlt
        {
            get
            {
                if (Count == 0) return true;

                bool lVal = false;

                bool elseIt = getLast.elseMode;
                buttonmode ifnotitsmode = getLast.BMode;

                // Both branches compute the same result, the top's value inverted when its else
                // flag is set; lVal false is returned only when the mode is neither _if nor
                // _ifnot.
                if (ifnotitsmode == buttonmode._if)
                {
                    if (!elseIt)
                    {
                        return getLast.Logicvalue;
                    }
                    else
                    {
                        return !getLast.Logicvalue;
                    }
                }
                else if (ifnotitsmode == buttonmode._ifnot)
                {
                    if (!elseIt)
                    {
                        return getLast.Logicvalue;
                    }
                    else
                    {
                        return !getLast.Logicvalue;
                    }
                }

                return lVal;
            }
        }


        public ineRuntimeStackItem getLast
        {
            get
            {
                if (ineStackList.Count > 0)
                    return ineStackList.Last<ineRuntimeStackItem>();
                return null;
            }

        }

        public bool isTaLastOnStack(timedAction inesi)
        {
            if (ineStackList.Count > 0)
            {
                ineRuntimeStackItem thevalue = ineStackList.Last<ineRuntimeStackItem>();
                // Matches on number and type only; mode and else flag are not compared.
                if (thevalue != null && inesi.Bnum == thevalue.BNum && inesi.Btype == thevalue.BType)
                    return true;
            }
            return false;
        }


        List<ineRuntimeStackItem> ineStackList = new List<ineRuntimeStackItem>();
    }
}
