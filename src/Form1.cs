/*
 * Builds the main window's 96 aux check boxes, 32 train controls and 24 pwm spinners, and turns
 * each change of one of them into a one-line text command for the serial port. SPSend and SPFlush
 * write those commands, and setting cancelFlush lets many commands go out in one write. On each
 * serialTimer tick the code reads incoming text, splits it into lines, and readLine stores sensor
 * bits and analog readings that the Events window reads. LoadScript turns a script file into
 * top-level rows for a new FormEvents and fills the per-callback bodies, counts and gaps. The
 * settings file keeps the last port that connected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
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
        /// <summary>
        /// The settings file beside the executable; only the "global" section's "port" key is read
        /// and written here.
        /// </summary>
        public IniFile ini;

        /// <summary>
        /// Each array index is the item's number less one, and the constructor fills every slot.
        /// </summary>
        public TrainControl[] trainControlArray = new TrainControl[32];
        public MultiNumericUpDown[] numericUpDownsPwm = new MultiNumericUpDown[24];
        public GroupBox[] pwmGroupBoxArr = new GroupBox[24];
        public ForcedFocusCheckBox[] checkBox = new ForcedFocusCheckBox[96];

        /// <summary>
        /// Filled from "S" lines; index is sensor number less one.
        /// </summary>
        public bool[] senseData = new bool[96];
        public bool[] senseIgnore = new bool[96];
        /// <summary>
        /// Filled from "I" lines, each value between 0 and 1023.
        /// </summary>
        public int[] analogInput = new int[16];

        // Callback bodies and their timing, by callback ID less one.
        public List<timedAction>[] callbackeventlist = new List<timedAction>[96];
        public List<timedAction>[] callbackifeventlist = new List<timedAction>[96];
        public List<timedAction>[] callbackifnoteventlist = new List<timedAction>[96];
        /// <summary>
        /// A gap comes from the opening line's second mode number, or 1 when that is absent; a
        /// count comes from callbackCount, so -1 repeats without end.
        /// </summary>
        public int[] cbgap = new int[96];
        public int[] cbifgap = new int[96];
        public int[] cbifnotgap = new int[96];
        public int[] cbcount = new int[96];
        public int[] cbifcount = new int[96];
        public int[] cbifnotcount = new int[96];

        /// <summary>
        /// When set, a command dropped for lack of a connection leaves the status text unchanged.
        /// </summary>
        public bool runWithoutArduino = false;
        /// <summary>
        /// While set, a command is only queued; SPFlush writes the queue.
        /// </summary>
        public bool cancelFlush = false;
        /// <summary>
        /// Commands waiting for SPFlush, each without its newline.
        /// </summary>
        List<string> spQueue = new List<string>();
        /// <summary>
        /// Text read from the port that is not yet ended by a newline.
        /// </summary>
        string spReceived = "";
        /// <summary>
        /// At most one Events window is kept; opening a script replaces it.
        /// </summary>
        FormEvents formEvents = null;

        public Form1()
        {
            InitializeComponent();
            // The path is built from the assembly's location, so the file is found whatever the
            // working directory is.
            ini = new IniFile(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "form1.ini"));

            for (int i = 0; i < checkBox.Length; i++)
            {
                checkBox[i] = new ForcedFocusCheckBox();
                checkBox[i].Text = (i + 1).ToString();
                checkBox[i].Size = new Size(40, 21);
                checkBox[i].Margin = new Padding(0);
                // Hooked here, so every toggle, whether by a click, a button or code, sends an "A"
                // command.
                checkBox[i].CheckedChanged += checkBox_CheckedChanged;
                flowLayoutPanelAux.Controls.Add(checkBox[i]);
            }
            for (int i = 0; i < trainControlArray.Length; i++)
            {
                // The control is given its 1-based track number.
                trainControlArray[i] = new TrainControl(i + 1);
                trainControlArray[i].Margin = new Padding(1);
                trainControlArray[i].SpeedDirectionChanged += trainControl_SpeedDirectionChanged;
                flowLayoutPanelTrack.Controls.Add(trainControlArray[i]);
            }
            for (int i = 0; i < numericUpDownsPwm.Length; i++)
            {
                pwmGroupBoxArr[i] = new GroupBox();
                pwmGroupBoxArr[i].Text = (i + 1).ToString();
                pwmGroupBoxArr[i].Size = new Size(48, 44);
                pwmGroupBoxArr[i].Margin = new Padding(1);
                numericUpDownsPwm[i] = new MultiNumericUpDown();
                // Placed inside the 48 by 44 group box, below its number caption.
                numericUpDownsPwm[i].SetBounds(4, 16, 40, 20);
                numericUpDownsPwm[i].ValueChanged += numericUpDownPwm_ValueChanged;
                pwmGroupBoxArr[i].Controls.Add(numericUpDownsPwm[i]);
                flowLayoutPanelPwm.Controls.Add(pwmGroupBoxArr[i]);
            }
            // Without this reset the callback lists would stay null until a script loads.
            resetCallbacks();

            // The lambdas adapt the parameterless public methods to Click events, so other code
            // can call the same methods directly.
            trackButtonStop.Click += (sender, e) => trackButtonStop_Click();
            auxButtonOn.Click += (sender, e) => auxButtonOn_Click();
            auxButtonOff.Click += (sender, e) => auxButtonOff_Click();
            pwmButtonOff.Click += (sender, e) => pwmButtonOff_Click();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            comboBoxPort.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            // The saved name is shown even when that port is not among the names found.
            comboBoxPort.Text = ini.IniReadValue("global", "port");
            // Applies the saved counts and shrink state, then closes without showing.
            new FormConfig(this, FormConfig.OpenState.close).Show();
        }

        private void buttonConfig_Click(object sender, EventArgs e)
        {
            new FormConfig(this).Show();
        }

        private void buttonOpenScript_Click(object sender, EventArgs e)
        {
            // A running script uses the callback tables that a new load would reset.
            if (formEvents != null && !formEvents.IsDisposed && formEvents.getTimer1Enabled())
            {
                MessageBox.Show("A script is running. Stop it before opening another one.");
                return;
            }
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                // The load replaces the callbacks the open window runs, so that window goes first.
                formEvents?.Close();
                List<timedAction> tal;
                try
                {
                    // The old window is already closed, so after a failed load no Events window is
                    // open, and the callback tables hold whatever the load reached.
                    tal = LoadScript(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Script not loaded");
                    return;
                }
                formEvents = new FormEvents(this, tal);
                formEvents.Show();
            }
        }

        /// <summary>
        /// Empty callback bodies, counts 0 and gaps of 1 second.
        /// </summary>
        private void resetCallbacks()
        {
            for (int i = 0; i < 96; i++)
            {
                callbackeventlist[i] = new List<timedAction>();
                callbackifeventlist[i] = new List<timedAction>();
                callbackifnoteventlist[i] = new List<timedAction>();
                cbcount[i] = cbifcount[i] = cbifnotcount[i] = 0;
                cbgap[i] = cbifgap[i] = cbifnotgap[i] = 1;
            }
        }

        /// <summary>
        /// Builds the schedule from a script file, one row a line in file order. The lines of a
        /// callback, callbackif or callbackifnot clause opened with a repeat mode form that
        /// callback's body instead, up to its end. A bad line or a clause left open throws.
        /// </summary>
        public List<timedAction> LoadScript(string path)
        {
            // The static parse state that timedAction keeps across lines is cleared, so StackCount
            // and getTop below see only this file.
            timedAction.clearINES();
            timedAction.statTS = TimeSpan.MinValue;
            resetCallbacks();

            List<timedAction> tal = new List<timedAction>();
            List<timedAction> body = null;
            string[] lines = File.ReadAllLines(path);
            for (int n = 0; n < lines.Length; n++)
            {
                timedAction ta;
                try
                {
                    ta = new timedAction(lines[n]);
                }
                catch (Exception ex)
                {
                    throw new Exception("line " + (n + 1) + ": " + ex.Message);
                }
                bool callbackClause = ta.Btype == buttontype.callback || ta.Btype == buttontype.callbackif || ta.Btype == buttontype.callbackifnot;
                // A body opens only when none is open, so a callback opener met inside a body is
                // stored in that body as an ordinary row.
                if (body == null && callbackClause && ta.multiRepeatMode())
                {
                    // Bnum counts from 1, so it must be between 1 and 96 to index the tables.
                    int i = ta.Bnum - 1;
                    // A second mode number of "3" gives a gap of 3; an empty one gives 1.
                    int gap = ta.Bmodenum2str != "" ? ta.Bmodenum2 : 1;
                    if (ta.Btype == buttontype.callback)
                    {
                        body = callbackeventlist[i];
                        // For example, twice gives a count of 2.
                        cbcount[i] = callbackCount(ta.Bmode);
                        cbgap[i] = gap;
                    }
                    else if (ta.Btype == buttontype.callbackif)
                    {
                        body = callbackifeventlist[i];
                        cbifcount[i] = callbackCount(ta.Bmode);
                        cbifgap[i] = gap;
                    }
                    else
                    {
                        body = callbackifnoteventlist[i];
                        cbifnotcount[i] = callbackCount(ta.Bmode);
                        cbifnotgap[i] = gap;
                    }
                }
                else if (body != null && callbackClause && ta.Bmode == buttonmode._end)
                    body = null;
                else if (body != null)
                    body.Add(ta);
                else
                    tal.Add(ta);
            }
            // A clause still on timedAction's stack was opened without a matching end.
            if (timedAction.StackCount() > 0)
                throw new Exception("Error: clause left open at the end of the script: " + timedAction.getTop());
            if (body != null)
                throw new Exception("Error: callback clause left open at the end of the script.");
            return tal;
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

        /// <summary>
        /// Speeds by track, less one, in a new array on each read.
        /// </summary>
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

        /// <summary>
        /// A new snapshot on each read, so changing it does not change the boxes.
        /// </summary>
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
            // This relies on once to tentimes being consecutive in buttonmode: fivetimes is four
            // places after once, so it gives 5.
            if (mode >= buttonmode.once && mode <= buttonmode.tentimes)
                return mode - buttonmode.once + 1;
            return 0;
        }

        public bool RuntimeException
        {
            get { return checkBoxRuntimeException.Checked; }
        }

        /// <summary>
        /// This enables or disables only the Stop All button.
        /// </summary>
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
            // Each box whose state changes raises CheckedChanged and sends its own "A" line; with
            // cancelFlush set, those lines go out in one write.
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

        public bool isConnected
        {
            get { return serialPort.IsOpen; }
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (isConnected)
            {
                serialPort.Close();
                buttonConnect.Text = "Connect";
                toolStripStatusLabel1.Text = "Not connected";
                return;
            }
            try
            {
                // The combo box text is used as typed; if opening fails, the port stays closed and
                // the status shows the error.
                serialPort.PortName = comboBoxPort.Text;
                serialPort.Open();
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Connect failed: " + ex.Message;
                return;
            }
            // The port is saved only after it opens.
            ini.IniWriteValue("global", "port", comboBoxPort.Text);
            // Drops a fragment left from an earlier connection, so it cannot join the first new
            // line.
            spReceived = "";
            buttonConnect.Text = "Disconnect";
            toolStripStatusLabel1.Text = "Connected to " + comboBoxPort.Text;
        }

        private void trainControl_SpeedDirectionChanged(object sender, EventArgs e)
        {
            int i = Array.IndexOf(trainControlArray, sender);
            // The track's 0-based index is found from the sender; track 3 running forward at speed
            // 40 sends "T 3 1 40".
            SPSend("T " + (i + 1) + " " + TrackState[i] + " " + trainControlArray[i].Speed);
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            int i = Array.IndexOf(checkBox, sender);
            // Box 5 checked sends "A 5 1".
            SPSend("A " + (i + 1) + " " + (checkBox[i].Checked ? 1 : 0));
        }

        private void numericUpDownPwm_ValueChanged(object sender, EventArgs e)
        {
            int i = Array.IndexOf(numericUpDownsPwm, sender);
            SPSend("P " + (i + 1) + " " + numericUpDownsPwm[i].Value);
        }

        /// <summary>
        /// Queues a command for the Arduino and writes it at once unless cancelFlush is set. While
        /// not connected the command is dropped.
        /// </summary>
        private void SPSend(string line)
        {
            // A dropped command is not queued, so connecting later does not send it.
            if (!isConnected)
            {
                if (!runWithoutArduino)
                    toolStripStatusLabel1.Text = "Not connected, not sent: " + line;
                return;
            }
            spQueue.Add(line);
            if (!cancelFlush)
                SPFlush();
        }

        public void SPFlush()
        {
            // Every queued line gets a newline and all go in one write; the queue ["A 1 1", "A 2
            // 1"] writes "A 1 1\nA 2 1\n". The queue is cleared even when nothing was written.
            if (isConnected)
                serialPort.Write(string.Concat(spQueue.Select(line => line + "\n")));
            spQueue.Clear();
        }

        private void timerSerial_Tick(object sender, EventArgs e)
        {
            if (!isConnected)
                return;
            // ReadExisting returns only what is already buffered, so the tick does not wait for
            // data.
            spReceived += serialPort.ReadExisting();
            int end;
            while ((end = spReceived.IndexOf('\n')) >= 0)
            {
                // Trim strips a trailing carriage return; text after the last newline waits for a
                // later tick.
                readLine(spReceived.Substring(0, end).Trim());
                spReceived = spReceived.Substring(end + 1);
            }
        }

        /// <summary>
        /// An S line gives the 96 sensor bits and an I line the 16 analog readings, first one
        /// first; a line that does not parse is skipped.
        /// </summary>
        private void readLine(string line)
        {
            string[] words = line.Split(' ');
            // Character i of the 96-character word sets sensor i+1; any other length or character
            // leaves senseData unchanged.
            if (words[0] == "S" && words.Length == 2 && words[1].Length == senseData.Length && words[1].All(c => c == '0' || c == '1'))
            {
                for (int i = 0; i < senseData.Length; i++)
                    senseData[i] = words[1][i] == '1';
            }
            else if (words[0] == "I" && words.Length == analogInput.Length + 1)
            {
                int[] values = new int[analogInput.Length];
                for (int i = 0; i < values.Length; i++)
                    if (!int.TryParse(words[i + 1], out values[i]) || values[i] < 0 || values[i] > 1023)
                        return;
                values.CopyTo(analogInput, 0);
            }
        }
    }
}
