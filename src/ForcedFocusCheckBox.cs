/*
 * A WinForms check box that always reports focus cues as shown.
 */
using System.Windows.Forms;

namespace CalroDor
{
    public class ForcedFocusCheckBox : CheckBox
    {
        protected override bool ShowFocusCues
        {
            get { return true; }
        }
    }
}
