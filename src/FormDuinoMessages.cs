using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalroDor
{
    /// <summary>
    /// A window with one read-only text that collects message lines; closing it only hides it, so
    /// it can be shown again with everything added meanwhile.
    /// </summary>
    public class FormDuinoMessages : Form
    {
        private readonly TextBox textBoxMessages = new TextBox();

        public FormDuinoMessages()
        {
            textBoxMessages.Multiline = true;
            textBoxMessages.ReadOnly = true;
            textBoxMessages.ScrollBars = ScrollBars.Both;
            textBoxMessages.WordWrap = false;
            textBoxMessages.Dock = DockStyle.Fill;
            Controls.Add(textBoxMessages);
            ClientSize = new Size(640, 400);
            Text = "Messages";
        }

        public void AddText(string text)
        {
            textBoxMessages.AppendText(text + Environment.NewLine);
        }
    }
}
