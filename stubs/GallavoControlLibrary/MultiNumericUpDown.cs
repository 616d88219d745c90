// Stand-in for the control library's PWM value control: written from what the program calls.
using System;
using System.Windows.Forms;

namespace GallavoControlLibrary
{
    /// <summary>
    /// A PWM value from 0 to 255.
    /// </summary>
    public class MultiNumericUpDown : UserControl
    {
        private readonly NumericUpDown numericUpDown = new NumericUpDown();

        public event EventHandler ValueChanged;

        public MultiNumericUpDown()
        {
            numericUpDown.Maximum = 255;
            numericUpDown.Dock = DockStyle.Fill;
            numericUpDown.ValueChanged += (sender, e) => ValueChanged?.Invoke(this, e);
            Controls.Add(numericUpDown);
            Height = numericUpDown.Height;
        }

        public int Value
        {
            get { return (int)numericUpDown.Value; }
            set { numericUpDown.Value = value; }
        }
    }
}
