// Plain stand-in for the control library's coloured-digit text box. It only holds its display
// options: Mono's TextBox ignores a user-painted OnPaint, so the digits are not coloured here.
using System.ComponentModel;
using System.Windows.Forms;

namespace GallavoControlLibrary
{
    public class CustControlTbRainbow : TextBox
    {
        public CustControlTbRainbow(IContainer container)
        {
            container.Add(this);
        }

        public bool DigitColor { get; set; }

        public bool RtoL { get; set; }

        public bool RtoLbyte { get; set; }

        public BitOrByte PBitOrByte { get; set; }
    }
}
