using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GallavoControlLibrary;

namespace CalroDor
{
    /// <summary>
    /// The main window: train, aux and pwm controls, and the state the Events window reads and
    /// changes while a script runs.
    /// </summary>
    public partial class Form1 : Form
    {
        public IniFile ini;

        public TrainControl[] trainControlArray = new TrainControl[32];
        public MultiNumericUpDown[] numericUpDownsPwm = new MultiNumericUpDown[24];
        public GroupBox[] pwmGroupBoxArr = new GroupBox[24];
        public ForcedFocusCheckBox[] checkBox = new ForcedFocusCheckBox[96];

        public bool[] senseData = new bool[96];
        public bool[] senseIgnore = new bool[96];
        public int[] analogInput = new int[16];

        // Callback bodies and their timing, by callback ID less one.
        public List<timedAction>[] callbackeventlist = new List<timedAction>[96];
        public List<timedAction>[] callbackifeventlist = new List<timedAction>[96];
        public List<timedAction>[] callbackifnoteventlist = new List<timedAction>[96];
        public int[] cbgap = new int[96];
        public int[] cbifgap = new int[96];
        public int[] cbifnotgap = new int[96];
        public int[] cbcount = new int[96];
        public int[] cbifcount = new int[96];
        public int[] cbifnotcount = new int[96];

        public bool isConnected = false;
        public bool runWithoutArduino = false;
        public bool cancelFlush = false;

        public Form1()
        {
            InitializeComponent();
            ini = new IniFile(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "form1.ini"));

            for (int i = 0; i < checkBox.Length; i++)
            {
                checkBox[i] = new ForcedFocusCheckBox();
                checkBox[i].Text = (i + 1).ToString();
                checkBox[i].Size = new Size(40, 21);
                checkBox[i].Margin = new Padding(0);
                flowLayoutPanelAux.Controls.Add(checkBox[i]);
            }
            for (int i = 0; i < trainControlArray.Length; i++)
            {
                trainControlArray[i] = new TrainControl(i + 1);
                trainControlArray[i].Margin = new Padding(1);
                flowLayoutPanelTrack.Controls.Add(trainControlArray[i]);
            }
            for (int i = 0; i < numericUpDownsPwm.Length; i++)
            {
                pwmGroupBoxArr[i] = new GroupBox();
                pwmGroupBoxArr[i].Text = (i + 1).ToString();
                pwmGroupBoxArr[i].Size = new Size(48, 44);
                pwmGroupBoxArr[i].Margin = new Padding(1);
                numericUpDownsPwm[i] = new MultiNumericUpDown();
                numericUpDownsPwm[i].SetBounds(4, 16, 40, 20);
                pwmGroupBoxArr[i].Controls.Add(numericUpDownsPwm[i]);
                flowLayoutPanelPwm.Controls.Add(pwmGroupBoxArr[i]);
            }
            for (int i = 0; i < 96; i++)
            {
                callbackeventlist[i] = new List<timedAction>();
                callbackifeventlist[i] = new List<timedAction>();
                callbackifnoteventlist[i] = new List<timedAction>();
                cbgap[i] = cbifgap[i] = cbifnotgap[i] = 1;
            }

            trackButtonStop.Click += (sender, e) => trackButtonStop_Click();
            auxButtonOn.Click += (sender, e) => auxButtonOn_Click();
            auxButtonOff.Click += (sender, e) => auxButtonOff_Click();
            pwmButtonOff.Click += (sender, e) => pwmButtonOff_Click();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Applies the saved counts and shrink state, then closes without showing.
            new FormConfig(this, FormConfig.OpenState.close).Show();
        }

        private void buttonConfig_Click(object sender, EventArgs e)
        {
            new FormConfig(this).Show();
        }

        /// <summary>
        /// By track, less one: 0 stopped, 1 forward, 2 reverse.
        /// </summary>
        public int[] TrackState
        {
            get
            {
                int[] state = new int[trainControlArray.Length];
                for (int i = 0; i < state.Length; i++)
                    state[i] = trainControlArray[i].Direction == Direction.Forward ? 1 : trainControlArray[i].Direction == Direction.Reverse ? 2 : 0;
                return state;
            }
        }

        public int[] TrackStatePower
        {
            get
            {
                int[] power = new int[trainControlArray.Length];
                for (int i = 0; i < power.Length; i++)
                    power[i] = trainControlArray[i].Speed;
                return power;
            }
        }

        public bool[] AuxState
        {
            get
            {
                bool[] state = new bool[checkBox.Length];
                for (int i = 0; i < state.Length; i++)
                    state[i] = checkBox[i].Checked;
                return state;
            }
        }

        /// <summary>
        /// How many times a callback runs: once to tentimes give 1 to 10, repeat gives -1, which
        /// never runs out, and any other mode 0.
        /// </summary>
        public int callbackCount(buttonmode mode)
        {
            if (mode == buttonmode.repeat)
                return -1;
            if (mode >= buttonmode.once && mode <= buttonmode.tentimes)
                return mode - buttonmode.once + 1;
            return 0;
        }

        public bool RuntimeException
        {
            get { return checkBoxRuntimeException.Checked; }
        }

        public bool ButtonTrackLabelsEnabled
        {
            get { return trackButtonStop.Enabled; }
            set { trackButtonStop.Enabled = value; }
        }

        public bool ButtonPwmLabelEnabled
        {
            get { return pwmButtonOff.Enabled; }
            set { pwmButtonOff.Enabled = value; }
        }

        public void trackButtonStop_Click()
        {
            foreach (TrainControl trainControl in trainControlArray)
                trainControl.Direction = Direction.Stop;
        }

        public void auxButtonOn_Click()
        {
            foreach (ForcedFocusCheckBox box in checkBox)
                box.Checked = true;
        }

        public void auxButtonOff_Click()
        {
            foreach (ForcedFocusCheckBox box in checkBox)
                box.Checked = false;
        }

        public void pwmButtonOff_Click()
        {
            foreach (MultiNumericUpDown pwm in numericUpDownsPwm)
                pwm.Value = 0;
        }

        public void SPFlush()
        {
        }
    }
}
