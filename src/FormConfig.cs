/*
 * Loads saved control counts from form1's ini store into this form's spinners and writes every
 * later change back to it. Each spinner's ValueChanged handler shows the first N controls in a
 * matching array on form1, hides the rest, and saves N. The shrink checkbox sets the train and PWM
 * counts to zero and makes form1 smaller, keeping the earlier counts under "prev" keys. Unchecking
 * it restores those counts and the larger size. Constructed with OpenState.close, the form applies
 * the saved settings in Load and then closes itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalroDor
{
	public partial class FormConfig : Form
	{
		private readonly Form1 form1;
		public enum OpenState
		{
			open,
			close
		}
		public OpenState openstate = OpenState.open;

		enum resize
		{
			shrink,
			unshrink,
		}

		/// <summary>
		/// Set only while FormConfig_Load runs, so that restoring the saved checkbox state does not
		/// overwrite the stored previous counts.
		/// </summary>
		bool loading = false;

		public FormConfig(Form1 _form1, OpenState _openstate = OpenState.open)
		{
			InitializeComponent();

			form1 = _form1;
			openstate = _openstate;

		}

		private void checkBoxResize_CheckedChanged(object sender, EventArgs e)
		{
			form1.ini.IniWriteValue("global", "shrinktoaux", checkBoxResize.Checked ? "1" : "0");

			if (checkBoxResize.Checked)
			{
				// On load the saved train and PWM counts are already zero from an earlier shrink.
				// For example, with 10 trains saved as prev, overwriting here would store 0 and
				// lose the 10.
				if (!loading)
				{
					form1.ini.IniWriteValue("global", "traincontrolcountprev", numericUpDownTrainControl.Value.ToString());
					form1.ini.IniWriteValue("global", "pwmcontrolcountprev", numericUpDownPwm.Value.ToString());
				}

				// Changing these values fires their ValueChanged handlers, which hide all train
				// and PWM controls and store 0 as the counts.
				numericUpDownTrainControl.Value = 0;
				numericUpDownPwm.Value = 0;
				resizeForm1(resize.shrink);
				form1.ButtonTrackLabelsEnabled = false;
				form1.ButtonPwmLabelEnabled = false;
				numericUpDownTrainControl.Enabled = false;
				numericUpDownPwm.Enabled = false;
			}
			else
			{
				resizeForm1(resize.unshrink);
				string trainprev = form1.ini.IniReadValue("global", "traincontrolcountprev");
				// The prev key is cleared once read, so a later uncheck without a new shrink
				// leaves the current count unchanged.
				form1.ini.IniWriteValue("global", "traincontrolcountprev", "");

				if (!string.IsNullOrEmpty(trainprev))
				{
					// -1 marks an unparsable entry, which is skipped and leaves the spinner
					// unchanged.
					int val = -1;
					try
					{ val = int.Parse(trainprev); }
					catch { val = -1; }
					if (val != -1)
						numericUpDownTrainControl.Value = val;
				}

				string pwmprev = form1.ini.IniReadValue("global", "pwmcontrolcountprev");
				form1.ini.IniWriteValue("global", "pwmcontrolcountprev", "");

				if (!string.IsNullOrEmpty(pwmprev))
				{
					int val = -1;
					try
					{ val = int.Parse(pwmprev); }
					catch { val = -1; }
					if (val != -1)
						numericUpDownPwm.Value = val;
				}

				form1.ButtonTrackLabelsEnabled = true;
				form1.ButtonPwmLabelEnabled = true;
				numericUpDownTrainControl.Enabled = true;
				numericUpDownPwm.Enabled = true;
			}
		}


		private void resizeForm1(resize resize)
		{
			if (resize == resize.shrink)
			{
				form1.MinimumSize = new Size(810, 371);
				form1.Size = new Size(1120, 371);
			}
			else
			{
				form1.MinimumSize = new Size(810, 571);
				form1.Size = new Size(1360, 689);
			}
		}

		private void numericUpDownTrainControl_ValueChanged(object sender, EventArgs e)
		{
			// For a value of 5, indices 0 to 4 become visible and every later index is hidden.
			for (int i = 0; i < form1.trainControlArray.Length; i++)
			{
				if (i < numericUpDownTrainControl.Value)
					form1.trainControlArray[i].Visible = true;
				else
					form1.trainControlArray[i].Visible = false;
			}

			form1.ini.IniWriteValue("global", "traincontrolcount", numericUpDownTrainControl.Value.ToString());
		}

		private void numericUpDownPwm_ValueChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < form1.numericUpDownsPwm.Length; i++)
			{
				if (i < numericUpDownPwm.Value)
				{
					form1.numericUpDownsPwm[i].Visible = true;
					// pwmGroupBoxArr is indexed with the same i, so it needs at least as many
					// entries as numericUpDownsPwm.
					form1.pwmGroupBoxArr[i].Visible = true;
				}
				else
				{
					form1.numericUpDownsPwm[i].Visible = false;
					form1.pwmGroupBoxArr[i].Visible = false;
				}
			}

			form1.ini.IniWriteValue("global", "pwmcontrolcount", numericUpDownPwm.Value.ToString());
		}

		private void numericUpDownAux_ValueChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < form1.checkBox.Length; i++)
			{
				if (i < numericUpDownAux.Value)
					form1.checkBox[i].Visible = true;
				else
					form1.checkBox[i].Visible = false;
			}

			form1.ini.IniWriteValue("global", "auxcontrolcount", numericUpDownAux.Value.ToString());
		}

		private void FormConfig_Load(object sender, EventArgs e)
		{
			loading = true;
			string trains = form1.ini.IniReadValue("global", "traincontrolcount");

			if (!string.IsNullOrEmpty(trains))
			{
				int val = -1;
				try
				{ val = int.Parse(trains); }
				catch { val = -1; }
				if (val != -1)
					numericUpDownTrainControl.Value = val;
			}

			string pwms = form1.ini.IniReadValue("global", "pwmcontrolcount");

			if (!string.IsNullOrEmpty(pwms))
			{
				int val = -1;
				try
				{ val = int.Parse(pwms); }
				catch { val = -1; }
				if (val != -1)
					numericUpDownPwm.Value = val;
			}

			string auxs = form1.ini.IniReadValue("global", "auxcontrolcount");

			if (!string.IsNullOrEmpty(auxs))
			{
				int val = -1;
				try
				{ val = int.Parse(auxs); }
				catch{ val = -1; }
				if (val!=-1)
					numericUpDownAux.Value = val;
			}


			// The checkbox is restored after the counts, so its handler runs with the loaded
			// values already in place.
			string shrink = form1.ini.IniReadValue("global", "shrinktoaux");
			if (!string.IsNullOrEmpty(shrink))
			{
				checkBoxResize.Checked = shrink == "1";
			}

			loading = false;

			// Closing here comes after every setting has been applied to form1.
			if (openstate == OpenState.close)
				this.Close();

		}
	}
}
