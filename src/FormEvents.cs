/*
 * Runs a timed schedule of railway commands against the state held by Form1 and shows that state
 * live. Load lists each timedAction in listView1. Run stamps every row with an Eventtime of start
 * plus its Timespan and enables timer1, whose Tick runs every row already due, in list order,
 * through executeEvent; once a second, doCallbacks fires the repeating callback, callbackif and
 * callbackifnot lists. Condition rows (if, ifnot, else, end) are kept on an ineStack: inestack for
 * the schedule, inecbstack for callbacks. Only rows for which the stack's deepLogicVal is true
 * reach executeAction, executeSense and executeCallback. Each run appends to TimeSequenceLog.txt,
 * errors go to ExceptionList.txt and the Exception List dialog, and timer2 keeps the display fresh
 * while no run is active.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GallavoControlLibrary;


namespace CalroDor
{
    public partial class FormEvents : Form
    {
        /// <summary>
        /// The schedule, in run order. Load adds exactly one listView1 row per entry, blank rows
        /// included, so tal[i] and listView1.Items[i] always describe the same command. Run,
        /// Continue and the tick index both with one counter, so the list must keep its order and
        /// length while this form is open. The List object passed to the constructor is kept as it
        /// is, and Eventtime is written back into its entries.
        /// </summary>
        List<timedAction> tal;

        /// <summary>
        /// The UTC instant that all Eventtimes of the current run are measured from: a row is due
        /// at start + Timespan. Run sets it to now. Continue and Run Selected to End move it back
        /// so that a chosen row falls due at once. The elapsed-time box shows UtcNow minus start.
        /// </summary>
        DateTime start;

        /// <summary>
        /// The owner form, holding the live state this form reads and changes: sensor, track, aux,
        /// analog and PWM arrays, the callback event lists with their counts and gaps, the ini
        /// file, and the SPFlush call used after each batch.
        /// </summary>
        Form1 form1;

        /// <summary>
        /// InitializeComponent runs first so the controls exist. Nothing is filled here; the
        /// textBoxAi array and the list rows are built in FormEvents_Load.
        /// </summary>
        public FormEvents(Form1 _form1, List<timedAction> _tal)
        {
            InitializeComponent();
            tal = _tal;
            form1 = _form1;
            
        }

        /// <summary>
        /// Builds the display before the user can press Run: the analog box array, the list columns
        /// and one row per command, then the saved display options and the exception log.
        /// </summary>
        private void FormEvents_Load(object sender, EventArgs e)
        {
            // Captured before any colouring, so setDigitColor can put the analog boxes back to
            // this colour when Color is unchecked.
            origcolor = textBoxAi1.BackColor;
            // textBoxAi[0] is textBoxAi1, which InitializeComponent places rightmost (x 583), and
            // textBoxAi[15] is textBoxAi16 at the far left (x 13). Index order therefore runs
            // right to left on screen, and DisplayAnalogInput and setDigitColor rely on this
            // order.
            textBoxAi[0] = textBoxAi1;
            textBoxAi[1] = textBoxAi2;
            textBoxAi[2] = textBoxAi3;
            textBoxAi[3] = textBoxAi4;
            textBoxAi[4] = textBoxAi5;
            textBoxAi[5] = textBoxAi6;
            textBoxAi[6] = textBoxAi7;
            textBoxAi[7] = textBoxAi8;
            textBoxAi[8] = textBoxAi9;
            textBoxAi[9] = textBoxAi10;
            textBoxAi[10] = textBoxAi11;
            textBoxAi[11] = textBoxAi12;
            textBoxAi[12] = textBoxAi13;
            textBoxAi[13] = textBoxAi14;
            textBoxAi[14] = textBoxAi15;
            textBoxAi[15] = textBoxAi16;
            // Six columns. Column 1 (Time) is the one Run and the tick rewrite by index, so its
            // position must not change.
            listView1.Columns.Add("Offset");
            listView1.Columns.Add("Time");
            listView1.Columns.Add("Type");
            listView1.Columns.Add("ID");
            listView1.Columns.Add("Mode");
            listView1.Columns.Add("Comments");
            listView1.Columns[0].Width = 100;
            listView1.Columns[1].Width = 120;
            listView1.Columns[2].Width = 90;
            listView1.Columns[3].Width = 30;
            listView1.Columns[4].Width = 80;
            listView1.Columns[5].Width = 400;
            foreach (timedAction ta in tal)
            {
                // A Timespan of TimeSpan.MinValue marks an untimed row. It still gets an item with
                // five empty sub-items, six cells in all, so that row numbers keep matching tal.
                if (ta.Timespan == TimeSpan.MinValue)
                {
                    ListViewItem lvim = listView1.Items.Add("");
                    lvim.SubItems.Add("");
                    lvim.SubItems.Add("");
                    lvim.SubItems.Add("");
                    lvim.SubItems.Add("");
                    lvim.SubItems.Add("");
                    continue;
                }
                // The escaped custom format gives days.hours:minutes:seconds.hundredths; a
                // Timespan of 1 min 30.25 s shows as 00.00:01:30.25.
                string ts = ta.Timespan.ToString("dd\\.hh\\:mm\\:ss\\.ff");
                ListViewItem lvi = listView1.Items.Add(ts);
                // A placeholder until Run writes the real due time into this cell; the end of a
                // run puts the same text back.
                lvi.SubItems.Add("00-00-00_00:00:00.00");
                // Maps the button type to its script word. Any type not in this chain shows as
                // error, and so will a new buttontype value until it is added here.
                lvi.SubItems.Add(	ta.Btype == buttontype.track ? "track" : 
									ta.Btype == buttontype.sense ? "sense" :
									ta.Btype == buttontype.aux ? "aux" : 
									ta.Btype == buttontype.pwm ? "pwm" : 
									ta.Btype == buttontype.callbackif ? "callbackif": 
									ta.Btype == buttontype.callbackifnot ? "callbackifnot": 
									ta.Btype == buttontype.callback ? "callback" :
									ta.Btype == buttontype.trackstate ? "trackstate" :
									ta.Btype == buttontype.trackstatefwd ? "trackstatefwd" :
									ta.Btype == buttontype.trackstaterev ? "trackstaterev" : 
									ta.Btype == buttontype.auxstate ? "auxstate": 
									ta.Btype == buttontype.callbackcount ? "callbackcount": 
									ta.Btype == buttontype.callbackifcount ? "callbackifcount": 
									ta.Btype == buttontype.callbackifnotcount ? "callbackifnotcount": 
									ta.Btype == buttontype.callbackgap ? "callbackgap": 
									ta.Btype == buttontype.callbackifgap ? "callbackifgap": 
									ta.Btype == buttontype.callbackifnotgap ? "callbackifnotgap": 
									ta.Btype == buttontype.callbackexp ? "callbackexp": 
									ta.Btype == buttontype.callbackifexp ? "callbackifexp": 
									ta.Btype == buttontype.callbackifnotexp ? "callbackifnotexp": 
									ta.Btype == buttontype.analogread ? "analogread": 
									ta.Btype == buttontype.program ? "program": 
									"error");
                // The ID column holds Bnum as given. Several types use ID 0 to mean all of that
                // kind.
                lvi.SubItems.Add(ta.Bnum.ToString());
                // The Mode column text depends on the type. Each branch below adds exactly one
                // sub-item, so Comments always lands in column 5.
                if (ta.Btype == buttontype.track)
                {
                    // For forward, reverse and stop, the speed is appended only when a speed token
                    // was given and it lies in 0 to 100: forward with speed 40 shows forward-40,
                    // and with 150 just forward. Track modes other than these and increment leave
                    // the cell empty.
                    int n = ta.Bmodenum2;
                    string s = string.Empty;
                    if (ta.Bmode == buttonmode.forward_on ||
                        ta.Bmode == buttonmode.reverse ||
                        ta.Bmode == buttonmode.stop_off)
                        s = (
                            ta.Bmode == buttonmode.forward_on ? "forward" :
                            ta.Bmode == buttonmode.reverse ? "reverse" :
                            ta.Bmode == buttonmode.stop_off ? "stop" :
                            "error") +
                            (ta.Bmodenum2str != "" && ((n >= 0 && n <= 100)) ? "-" + n.ToString() : "");
                    else if (ta.Bmode == buttonmode.increment)
                    {
                        // Increment needs an amount from 0 to 100 followed by inc or dec: amount
                        // 10 with inc gives 10-inc. A bad direction word gives 10error, and a
                        // missing or out-of-range amount gives error.
                        s =
                            (ta.Bmodenum1str != string.Empty &&
                             ((ta.Bmodenum >= 0) && (ta.Bmodenum <= 100))) ?
                             ta.Bmodenum.ToString() +
                            (ta.Bmodenum2str == "inc" || ta.Bmodenum2str == "dec" ? "-" + ta.Bmodenum2str : "error") :
                            "error";
                    }
                    lvi.SubItems.Add(s);
                }
                else if (ta.Btype == buttontype.aux)
                    lvi.SubItems.Add(
                                        ta.Bmode == buttonmode.forward_on ? "on" :
                                        ta.Bmode == buttonmode.stop_off ? "off" :
                                        "error");
                else if (ta.Btype == buttontype.sense)
                    lvi.SubItems.Add(
                                        ta.Bmode == buttonmode._if ? "if" :
                                        ta.Bmode == buttonmode._ifnot ? "ifnot" :
                                        ta.Bmode == buttonmode._else ? "else" :
                                        ta.Bmode == buttonmode._end ? "end" :
                                        ta.Bmode == buttonmode.ignore ? "ignore" :
                                        ta.Bmode == buttonmode.restore ? "restore" :
                                        "error");
                else if (ta.Btype == buttontype.callbackif || ta.Btype == buttontype.callbackifnot)
                {

                    // Callbackif and callbackifnot share the repeat-count words with callback.
                    // Ignore, restore, execute, repeat and end are shown by name, and anything
                    // else as error.
                    string s = (
                                        ta.Bmode == buttonmode.once ? "once" :
                                        ta.Bmode == buttonmode.twice ? "twice" :
                                        ta.Bmode == buttonmode.thrice ? "thrice" :
                                        ta.Bmode == buttonmode.fourtimes ? "fourtimes" :
                                        ta.Bmode == buttonmode.fivetimes ? "fivetimes" :
                                        ta.Bmode == buttonmode.sixtimes ? "sixtimes" :
                                        ta.Bmode == buttonmode.seventimes ? "seventimes" :
                                        ta.Bmode == buttonmode.eighttimes ? "eighttimes" :
                                        ta.Bmode == buttonmode.ninetimes ? "ninetimes" :
                                        ta.Bmode == buttonmode.tentimes ? "tentimes" :
                                        ta.Bmode == buttonmode.ignore ? "ignore" :
                                        ta.Bmode == buttonmode.restore ? "restore" :
                                        ta.Bmode == buttonmode.execute ? "execute" :
                                        ta.Bmode == buttonmode.repeat ? "repeat" :
                                        ta.Bmode == buttonmode._end ? "end" :
                                        "error");
                    // An execute row also shows its second mode token after a dash, when there is
                    // one.
                    if (ta.Bmode == buttonmode.execute)
                        s += ta.Bmodenum2str != "" ? "-" + ta.Bmodenum2str : "";
                    lvi.SubItems.Add(s);
                }
                else if (ta.Btype == buttontype.callback)
                {
                    // Plain callback rows use the same mode words as the callbackif branch.
                    string s = (
                                        ta.Bmode == buttonmode.once ? "once" :
                                        ta.Bmode == buttonmode.twice ? "twice" :
                                        ta.Bmode == buttonmode.thrice ? "thrice" :
                                        ta.Bmode == buttonmode.fourtimes ? "fourtimes" :
                                        ta.Bmode == buttonmode.fivetimes ? "fivetimes" :
                                        ta.Bmode == buttonmode.sixtimes ? "sixtimes" :
                                        ta.Bmode == buttonmode.seventimes ? "seventimes" :
                                        ta.Bmode == buttonmode.eighttimes ? "eighttimes" :
                                        ta.Bmode == buttonmode.ninetimes ? "ninetimes" :
                                        ta.Bmode == buttonmode.tentimes ? "tentimes" :
                                        ta.Bmode == buttonmode.ignore ? "ignore" :
                                        ta.Bmode == buttonmode.restore ? "restore" :
                                        ta.Bmode == buttonmode.execute ? "execute" :
                                        ta.Bmode == buttonmode.repeat ? "repeat" :
                                        ta.Bmode == buttonmode._end ? "end" :
                                        "error");
                    // As for callbackif, an execute row carries its second token, if any.
                    if (ta.Bmode == buttonmode.execute)
                        s += ta.Bmodenum2str != "" ? "-" + ta.Bmodenum2str : "";
                    lvi.SubItems.Add(s);
                }
                else if (ta.Btype == buttontype.program)
                    lvi.SubItems.Add(
                                        ta.Bmode == buttonmode.stop_off ? "off" :
                                        "error");
                else if (ta.Btype == buttontype.trackstate || ta.Btype == buttontype.trackstatefwd || ta.Btype == buttontype.trackstaterev)
                    lvi.SubItems.Add(
                                        ta.Bmode == buttonmode._if ? "if" :
                                        ta.Bmode == buttonmode._ifnot ? "ifnot" :
                                        ta.Bmode == buttonmode._else ? "else" :
                                        ta.Bmode == buttonmode._end ? "end" :
                                        ta.Bmode == buttonmode.ignore ? "ignore" :
                                        ta.Bmode == buttonmode.restore ? "restore" :
                                        "error");
                else if (ta.Btype == buttontype.auxstate)
                    lvi.SubItems.Add(
                                         ta.Bmode == buttonmode._if ? "if" :
                                         ta.Bmode == buttonmode._ifnot ? "ifnot" :
                                         ta.Bmode == buttonmode._else ? "else" :
                                         ta.Bmode == buttonmode._end ? "end" :
                                         ta.Bmode == buttonmode.ignore ? "ignore" :
                                         ta.Bmode == buttonmode.restore ? "restore" :
                                         "error");
                else if (ta.Btype == buttontype.callbackifcount || ta.Btype == buttontype.callbackifnotcount || ta.Btype == buttontype.callbackcount)
                {
                    // Count rows show the count word and, when a number from 1 to 200 was given,
                    // that number after a dash, for example twice-5. Numbers outside that range
                    // are left off.
                    lvi.SubItems.Add((
                                        ta.Bmode == buttonmode.once ? "once" :
                                        ta.Bmode == buttonmode.twice ? "twice" :
                                        ta.Bmode == buttonmode.thrice ? "thrice" :
                                        ta.Bmode == buttonmode.fourtimes ? "fourtimes" :
                                        ta.Bmode == buttonmode.fivetimes ? "fivetimes" :
                                        ta.Bmode == buttonmode.sixtimes ? "sixtimes" :
                                        ta.Bmode == buttonmode.seventimes ? "seventimes" :
                                        ta.Bmode == buttonmode.eighttimes ? "eighttimes" :
                                        ta.Bmode == buttonmode.ninetimes ? "ninetimes" :
                                        ta.Bmode == buttonmode.tentimes ? "tentimes" :
                                        ta.Bmode == buttonmode.repeat ? "repeat" :
                                        "error") +
                                        (ta.Bmodenum2str != "" && ta.Bmodenum2 >= 1 && ta.Bmodenum2 <= 200 ? "-" + ta.Bmodenum2.ToString() : ""));
                }
                else if (ta.Btype == buttontype.callbackifgap || ta.Btype == buttontype.callbackifnotgap || ta.Btype == buttontype.callbackgap)
                    lvi.SubItems.Add(ta.Bmodenum.ToString());
                else if (ta.Btype == buttontype.pwm)
                    lvi.SubItems.Add(ta.Bmodenum.ToString());
                else if (ta.Btype == buttontype.callbackifexp || ta.Btype == buttontype.callbackifnotexp || ta.Btype == buttontype.callbackexp)
                    lvi.SubItems.Add(
                                        ta.Bmode == buttonmode._if ? "if" :
                                        ta.Bmode == buttonmode._ifnot ? "ifnot" :
                                        ta.Bmode == buttonmode._else ? "else" :
                                        ta.Bmode == buttonmode._end ? "end" :
                                        "error");
                else if (ta.Btype == buttontype.analogread)
                {
                    // For analogread if and ifnot, the two comparison tokens are shown as given:
                    // if with < and 512 reads if-<-512, and a range of 300 to 700 reads
                    // if-300-700. Else and end show the word alone.
                    string s = (ta.Bmode == buttonmode._if ? "if" :
                                ta.Bmode == buttonmode._ifnot ? "ifnot" :
                                ta.Bmode == buttonmode._else ? "else" :
                                ta.Bmode == buttonmode._end ? "end" :
                                "error");
                    if (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot)
                        lvi.SubItems.Add(s + "-" + ta.Bmodenum2str + "-" + ta.Bmodenum3str);
                    else
                        lvi.SubItems.Add(s);
                }
                else
                    lvi.SubItems.Add("error");

                // Comments always go last, as column 5.
                lvi.SubItems.Add(ta.Comment);
            }
            // Selects the first row so the highlight starts at the top. An empty schedule has
            // nothing to select.
            if (listView1.Items.Count > 0)
                listView1.Items[0].Selected = true;

            // Each saved option is "1" for checked and any other non-empty value for unchecked; a
            // missing value keeps the default from InitializeComponent (Color and RtoLbit checked,
            // RtoLbyt unchecked). Setting Checked raises CheckedChanged only when the value
            // differs, so the handler that writes the ini back and applies the option runs only
            // then.
            var res = form1.ini.IniReadValue("global", "digitcolor");
            if (!string.IsNullOrEmpty(res))
            {
                if (res=="1")
                {
                    checkBoxColor.Checked = true;
                }
                else
                {
                    checkBoxColor.Checked = false;
                }
            }

            // The bit order option follows the same rule. When it changes,
            // checkBoxBitsRtoL_CheckedChanged sets the RtoL flag on every bit display.
            res = form1.ini.IniReadValue("global", "digitcolorbits");
            if (!string.IsNullOrEmpty(res))
            {
                if (res == "1")
                {
                    checkBoxBitsRtoL.Checked = true;
                }
                else
                {
                    checkBoxBitsRtoL.Checked = false;
                }
            }

            // The byte order option follows the same rule. A change recolours and refills the
            // analog boxes and flips the PWM display's RtoLbyte.
            res = form1.ini.IniReadValue("global", "digitcolorbytes");
            if (!string.IsNullOrEmpty(res))
            {
                if (res == "1")
                {
                    checkBoxBytesRtoL.Checked = true;
                }
                else
                {
                    checkBoxBytesRtoL.Checked = false;
                }
            }

            // Both logs live in the directory of the running assembly, not the working directory.
            string s1 = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            exceptionListFile = s1 + Path.DirectorySeparatorChar + "ExceptionList.txt";
            // The dialog must exist before the first AddText below, because AddText writes to it
            // without a null check. It collects the exceptions for the whole life of this form.
            formDuinoMessages = new FormDuinoMessages();
            formDuinoMessages.Text = "Exception List";

            // Opened in append mode for the life of the form. If opening fails, the user is told
            // and swex stays null; AddText then only feeds the dialog.
            try
            {
                swex = new StreamWriter(exceptionListFile, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: opening log file. " + ex.Message);
            }
            // AutoFlush puts each exception line on disk as soon as it is written.
            if (swex != null)
                swex.AutoFlush = true;
            // Two blank lines and a local plus UTC stamp separate this session from earlier ones
            // in the appended file.
            AddText("");
            AddText("");
            AddText("Opened " + DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss.ff") + 
                    " UTC: " + DateTime.UtcNow.ToString("yyyy-MM-dd_HH:mm:ss.ff"));
            AddText("");
        }

        private void FormEvents_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The log files are released so that the next Events window can open them.
            sw?.Close();
            sw = null;
            swex?.Close();
            swex = null;
            // The dialog created in Load is released together with this form.
            formDuinoMessages?.Dispose();
        }

        /// <summary>
        /// Writes one error as three lines: a local stamp with tenths of a second plus a UTC stamp
        /// with hundredths, the message, and a blank separator.
        /// </summary>
        private void AddException(string text)
        {
            AddText(System.DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss.f") +
                    " UTC: " + DateTime.UtcNow.ToString("yyyy-MM-dd_HH:mm:ss.ff"));
            AddText(text);
            AddText("");
        }

        /// <summary>
        /// Sends every line to the exception file when it is open, and always to the dialog;
        /// formDuinoMessages must already exist, which Load ensures.
        /// </summary>
        private void AddText(string text)
        {
            if (swex != null)
                swex.WriteLine(text);
            formDuinoMessages.AddText(text);
        }

        /// <summary>
        /// Starts a run from the first row: opens the sequence log, checks the connection, fixes
        /// start, stamps every row's due time and enables timer1. Callback timing restarts too,
        /// since lastCall, lastCallIf and lastCallIfnot are all set to the new start.
        /// </summary>
        private void buttonRun_Click(object sender, EventArgs e)
        {
            string s = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // A fixed file name next to the program, shared by every run.
            timeSequenceFileLog = s + Path.DirectorySeparatorChar + "TimeSequenceLog.txt";

            try
            {
                // The log is opened in append mode with AutoFlush on, so earlier runs are kept and
                // lines are not lost if the program ends abruptly. Each Run opens a new writer,
                // and the end of the script closes it; one left open by a stopped run is closed
                // here first.
                sw?.Close();
                sw = new StreamWriter(timeSequenceFileLog, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: opening log file. " + ex.Message);
            }
            if (sw != null)
                sw.AutoFlush = true;
            // Header lines in the same layout as the exception log's session header.
            if (sw != null)
                sw.WriteLine("");
            if (sw != null)
                sw.WriteLine("");
            if (sw != null)
                sw.WriteLine("Opened " + DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss.ff") +
                " UTC: " + DateTime.UtcNow.ToString("yyyy-MM-dd_HH:mm:ss.ff"));
            if (sw != null)
                sw.WriteLine("");

            // Without a connection the user may cancel, which releases the log and leaves the
            // timer off, or go on. In that case runWithoutArduino stays set until the
            // end-of-schedule branch of timer1_Tick clears it.
            if (!form1.isConnected)
            {
                DialogResult result1 = MessageBox.Show("Please connect to Arduino. Or do you want to continue without Arduino connection.", "Do you want to continue?", MessageBoxButtons.OKCancel);
                if (result1 != DialogResult.OK)
                {
                    // No run follows, so the log opened above is released again.
                    sw?.Close();
                    sw = null;
                    return;
                }
                else
                {
                    form1.runWithoutArduino = true;
                }
            }

            // All timing uses UTC, which does not jump at daylight-saving changes the way local
            // time does.
            start = DateTime.UtcNow;

            // Callback timers start at the run start. A callback with a gap of 5 s is first due 5
            // s after Run, at the first one-second check at or after that instant.
            for (int i = 0; i < lastCallIf.Length; i++)
            {
                lastCallIf[i] = start;
                lastCallIfnot[i] = start;
            }

            for (int i = 0; i < lastCall.Length; i++)
            {
                lastCall[i] = start;
            }

            // ii walks listView1 in step with tal. Untimed rows get DateTime.MinValue, which is
            // earlier than any now, so the tick treats them as due the moment it reaches them.
            // Timed rows show their due time in UTC as yy-MM-dd_HH:mm:ss.ff.
            int ii = 0;
            foreach (timedAction ta in tal)
            {
                if (ta.Timespan == TimeSpan.MinValue)
                    ta.Eventtime = DateTime.MinValue;
                else
                    ta.Eventtime = start + ta.Timespan;
                if (ta.Eventtime == DateTime.MinValue)
                    listView1.Items[ii].SubItems[1].Text = "";
                else
                    listView1.Items[ii].SubItems[1].Text = ta.Eventtime.ToString("yy-MM-dd_HH:mm:ss.ff");
                ii++;
            }
            // counter is the index of the next row to run, shared with Stop, Continue and the
            // tick. EnsureVisible is skipped for an empty schedule.
            counter = 0;
            if (counter < tal.Count)
                listView1.Items[counter].EnsureVisible();
            // timer1 is set to 10 ms in InitializeComponent. The time box loses the light blue
            // that Stop and the end of a run give it.
            timer1.Enabled = true;
            textBoxTimeOffset.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Restarts the run at the selected row and leaves earlier rows unrun; InitializeComponent
        /// hides this button. Unlike Run, it neither opens the sequence log, checks the connection
        /// nor resets callback timing. It writes the Time cell as HH:mm:ss.ff, so untimed rows from
        /// here on, holding DateTime.MinValue, show 00:00:00.00.
        /// </summary>
        private void buttonRunSelectedToEnd_Click(object sender, EventArgs e)
        {
            int ix = -1;
            if (listView1.SelectedIndices.Count > 0)
                ix = listView1.SelectedIndices[0];
            // With nothing selected there is no row to start from, so the timer is left as it is.
            if (ix < 0)
                return;
            // Rows before ix keep whatever Eventtime they had and are not looked at again, since
            // the tick only reads from counter onward.
            counter = ix;
            int ii = 0;
            bool rebased = false;
            foreach (timedAction ta in tal)
            {
                if (ii < counter)
                {
                    ii++;
                    continue;
                }
                if (!rebased && ta.Timespan != TimeSpan.MinValue)
                {
                    // start is reset so that the first timed row from the selected one is due
                    // now, while later rows keep their spacing from it. For example, if that row
                    // is at 00:01:30 and now is 12:00:00, start becomes 11:58:30 and a row at
                    // 00:02:00 fires at 12:00:30. Untimed rows are due at once, as in Run.
                    start = DateTime.UtcNow - ta.Timespan;
                    rebased = true;
                }
                ta.Eventtime = ta.Timespan == TimeSpan.MinValue ? DateTime.MinValue : start + ta.Timespan;
                listView1.Items[ii].SubItems[1].Text = ta.Eventtime.ToString("HH:mm:ss.ff");
                ii++;
            }
            timer1.Enabled = true;
        }

        /// <summary>
        /// Resumes a stopped run at counter, the first row not yet run; InitializeComponent hides
        /// this button. It refuses to start without a connection, where Run offers to go on. Like
        /// Run Selected to End, it neither reopens the log nor resets callback timing.
        /// </summary>
        private void buttonContinue_Click(object sender, EventArgs e)
        {
            if (!form1.isConnected)
            {
                MessageBox.Show("Please connect to Arduino");
                return;
            }

            // Skips the rows already done and rewrites the due times of the rest from the rebased
            // start.
            int ii = 0;
            bool rebased = false;
            foreach (timedAction ta in tal)
            {
                if (ii < counter)
                {
                    ii++;
                    continue;
                }
                if (!rebased && ta.Timespan != TimeSpan.MinValue)
                {
                    // The same rebasing as Run Selected to End, but from the current counter: the
                    // first timed row not yet run becomes due now, and the rest follow at their
                    // original spacing.
                    start = DateTime.UtcNow - ta.Timespan;
                    rebased = true;
                }
                ta.Eventtime = ta.Timespan == TimeSpan.MinValue ? DateTime.MinValue : start + ta.Timespan;
                listView1.Items[ii].SubItems[1].Text = ta.Eventtime.ToString("HH:mm:ss.ff");
                ii++;
            }
            timer1.Enabled = true;
        }


        /// <summary>
        /// Pauses the run: timer1 stops, but counter, both stacks and the open sequence log are
        /// kept, so Continue can resume from the same row. A later Run closes this log before
        /// reopening it.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            // Light blue marks the elapsed-time box as not running.
            timer1.Enabled = false;
            textBoxTimeOffset.BackColor = System.Drawing.Color.LightBlue;
            if (sw != null)
                sw.WriteLine("Stop " + DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss.ff") + 
                             " UTC: " + DateTime.UtcNow.ToString("yyyy-MM-dd_HH:mm:ss.ff"));
        }

        /// <summary>
        /// Stops the schedule as Stop does, and also stops every track and switches every aux
        /// output off through Form1. counter is kept, so a later Continue resumes the schedule with
        /// those outputs already cleared.
        /// </summary>
        private void buttonAllStop_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;

            form1.trackButtonStop_Click();
            form1.auxButtonOff_Click();

            textBoxTimeOffset.BackColor = System.Drawing.Color.LightBlue;
            if (sw != null)
                sw.WriteLine("All stop/off " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ff") + 
                             " UTC: " + DateTime.UtcNow.ToString("yyyy-MM-dd_HH:mm:ss.ff"));
        }

        /// <summary>
        /// Runs every 10 ms while a run is active. It ends the run when counter has passed the last
        /// row; otherwise it fires the once-a-second callback check, runs all rows now due and then
        /// refreshes every display.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Guard against re-entry. A MessageBox, or the ShowDialog opened through
            // buttonExceptionList.PerformClick, keeps pumping messages, so timer1 can tick again
            // before this tick returns. That nested tick must not run rows or callbacks a second
            // time.
            if (timernotfinished)
                return;
            timernotfinished = true;
            // One instant is taken for the whole tick, so due checks, callback checks and log
            // stamps in this tick all agree.
            DateTime dt = DateTime.UtcNow;

            // End of schedule: timer off, every Eventtime cleared and the Time column reset,
            // selection removed, runWithoutArduino cleared and the sequence log closed. Stop does
            // none of these, which is why Continue can resume after it.
            if (counter >= tal.Count)
            {
                timer1.Enabled = false;
                textBoxTimeOffset.BackColor = System.Drawing.Color.LightBlue;
                // Reset events array removing temporary eventtimes
                int ii = 0;
                foreach (timedAction ta in tal)
                {
                    ta.Eventtime = DateTime.MinValue;
                    listView1.Items[ii].SubItems[1].Text = "00-00-00_00:00:00.00";
                    ii++;
                }
                // Remove highlight from last executed record
                foreach (ListViewItem lvi in listView1.Items)
                {
                    lvi.Selected = false;
                }

                form1.runWithoutArduino = false;
                if (sw != null)
                    sw.WriteLine("Closed " + DateTime.Now.ToString("yyyy-MM-dd_HH:mm:ss.ff") + 
                                 " UTC: " + DateTime.UtcNow.ToString("yyyy-MM-dd_HH:mm:ss.ff"));
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
                // Rows left on the schedule's stack mean an if or ifnot without its end; the user
                // is told the last open item and the depth.
                if (inestack.Count > 0)
                    MessageBox.Show("Finished with non empty if-else-end stack: \n" + inestack.getLast?.ToString() + "\nStack item count: " + inestack.Count.ToString());
                // The guard is cleared before this return, as at the end of the method, so the
                // next tick can run.
                timernotfinished = false;
                return;
            }

            // Check for callbacks needing to execute and call them if needed
            if (tscallbackpersecond == DateTime.MinValue)
                tscallbackpersecond = dt;
            // tscallbackpersecond is the next due instant of the once-a-second callback check,
            // first set from the first tick. It moves on by exactly 1 s per check, not to now, so
            // a late tick catches up one check per tick: due at 10:00:00 and checked at
            // 10:00:03.2, the next is due at 10:00:01, already past, so the following tick runs it
            // too. Run does not reset it.
            if (tscallbackpersecond <= dt)
            {
                tscallbackpersecond += new TimeSpan(0, 0, 1);
                // doCallbacks runs before the state dump, so the 18 lines below show the state
                // after this second's callbacks.
                doCallbacks(dt);
                if (sw != null)
                    sw.WriteLine("         " + dt.ToString("yy-MM-dd_HH:mm:ss.ff") + " - " + getDataStateString1());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString2());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString3());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString4());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString5());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString6());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString7());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString8());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString9());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString10());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString11());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString12());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString13());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString14());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString15());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString16());
                if (sw != null)
                    sw.WriteLine("         " + getDataStateString17());
            }

            // somethingtodo keeps only the result of the last row run in this tick and decides
            // whether the highlight moves. somethingsenttouno records that at least one row ran,
            // so SPFlush is called once after the batch.
            bool somethingtodo = false;
            bool somethingsenttouno = false;
            if (counter < tal.Count)
            {
                // Do all commands expired since the last timer_tick
                while (counter < tal.Count && tal[counter].Eventtime < dt)
                {
                    // The while condition runs every row whose due time has passed, so rows
                    // sharing one time all run in the same tick, in list order. form1.cancelFlush
                    // is raised around each executeEvent, and the single SPFlush after the loop
                    // follows the whole batch.
                    form1.cancelFlush = true;

                    if (tslast != tal[counter].Timespan)
                    {
                        tslast = tal[counter].Timespan;
                        timechanged();
                    }
                    // The schedule's own stack inestack is passed here, kept apart from
                    // inecbstack, which callbacks clear and refill.
                    somethingtodo = executeEvent(tal[counter], inestack);
                    form1.cancelFlush = false;
                    somethingsenttouno = true;
                    // The row is logged after it ran, marked n when the stack's deepLogicVal is
                    // true and x when it is false. Five state lines follow, then any lines
                    // doOneCallback gathered for an execute row.
                    if (sw != null)
                        sw.WriteLine((inestack.deepLogicVal ? "n    " : " x   ") + tal[counter].ToString());
                    sw?.WriteLine("         " + dt.ToString("yy-MM-dd_HH:mm:ss.ff") + " - " + getDataStateString1());
                    sw?.WriteLine("         " + getDataStateString());
                    sw?.WriteLine("         " + getDataStateString2());
                    sw?.WriteLine("         " + getDataStateString5());
                    sw?.WriteLine("         " + getDataStateString6());
                    // doOneCallbackOutput is emptied after writing, so each execute row's lines
                    // are logged once.
                    if (doOneCallbackOutput != "")
                    {
                        if (sw != null)
                            sw.Write(doOneCallbackOutput);
                        doOneCallbackOutput = "";
                    }
                    // Move on to next command
                    counter++;
                    // Untimed rows after the one just run are only logged with a z and stepped
                    // over, never passed to executeEvent; the exception is the last row of the
                    // list, where the loop stops, and whose DateTime.MinValue lets the outer while
                    // execute it. With five rows where rows 3 and 4 are untimed, after row 2 runs
                    // both are logged and row 5 is next; if row 5 were untimed too, it would be
                    // executed. An untimed first row is also executed, since skipping only follows
                    // a row that ran.
                    if (counter < tal.Count)
                    {
                        while (tal[counter].Timespan == TimeSpan.MinValue)
                        {
                            // Check for last element
                            if (counter >= tal.Count - 1)
                            {
                                break;
                            }
                            // Dump any extra comments to log and skip them
                            if (sw != null)
                                sw.WriteLine("z    " + tal[counter]?.ToString());
                            sw?.WriteLine("         " + dt.ToString("yy-MM-dd_HH:mm:ss.ff") + " - " + getDataStateString1());
                            sw?.WriteLine("         " + getDataStateString());
                            sw?.WriteLine("         " + getDataStateString2());
                            counter++;
                        }
                    }
                }

                // One flush for everything this tick sent.
                if (somethingsenttouno)
                    form1.SPFlush();
                // Move highlight to point where we have got to in the schedule
                if (counter < listView1.Items.Count & somethingtodo)
                {
                    // The highlight moves to the next row to run only when the last row run
                    // reported that it acted. Selected and EnsureVisible are set only when the row
                    // is not already selected, so the list is not scrolled on every tick.
                    if (!listView1.Items[counter].Selected)
                    {
                        listView1.Items[counter].Selected = true;
                        listView1.Items[counter].EnsureVisible();
                    }
                }
            }
            // Elapsed run time since start: 90.5 s shows as 00.00:01:30.50. After Continue it
            // counts from the rebased start.
            textBoxTimeOffset.Text = (DateTime.UtcNow - start).ToString(@"dd'.'hh':'mm':'ss'.'ff");
            // Every display is rebuilt on each tick from the current arrays, so changes made by
            // rows and callbacks in this tick show at once.
            textBoxSensor.Text = getSenseData();
            textBoxIgnore.Text = getSenseIgnore();
            textBoxCallback.Text = getCallbackIgnore();
            textBoxCallbackIf.Text = getCallbackIfIgnore();
            textBoxCallbackIfNot.Text = getCallbackIfNotIgnore();
            textBoxCallbackTriggered.Text = getCallbackTriggered();
            textBoxCallbackIfTriggered.Text = getCallbackIfTriggered();
            textBoxCallbackIfNotTriggered.Text = getCallbackIfNotTriggered();
            textBoxTrackState.Text = getTrackState();
            textBoxAuxState.Text = getAuxState();
            DisplayAnalogInput();
            DisplayPwmOutput();
            timernotfinished = false;
        }

        /// <summary>
        /// With RtoLbyt checked, textBoxAi[i] shows channel i+1, so channel 1 lands in the
        /// rightmost box. Unchecked, it shows channel 16-i, putting channel 1 at the left. Each
        /// value is padded to four digits, so 37 shows as 0037.
        /// </summary>
        private void DisplayAnalogInput()
        {
            if (checkBoxBytesRtoL.Checked)
            {
                for (int i = 0; i < 16 && i < textBoxAi.Length && i < form1.analogInput.Length; i++)
                {
                    var s = String.Format("{0:0000}", form1.analogInput[i]);
                    textBoxAi[i].Text = s;
                }
            }
            else
            {
                int j = textBoxAi.Length - 1;
                for (int i = 0; i < 16 && i < textBoxAi.Length && i < form1.analogInput.Length; i++)
                {
                    var s = String.Format("{0:0000}", form1.analogInput[j-i]);
                    textBoxAi[i].Text = s;
                }
            }

        }
        
        /// <summary>
        /// PWM values go through getPwmState, so the box follows the same byte order as the log.
        /// </summary>
        private void DisplayPwmOutput()
        {
            textBoxPwmState.Text = getPwmState();
        }

        private void doCallbackLoop(timedAction ta, DateTime dtnow)
        {
            ta.Eventtime = dtnow;
            bool logicval = false;
            if (ta.Btype == buttontype.program)
            {
                if (ta.Bmode == buttonmode.stop_off && ta.Bnum == 0)
                    timer1.Enabled = false;
            }
            else if (ta.Btype == buttontype.sense && (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot))
            {
                if (ta.Bnum > 0 && ta.Bnum <= 96)
                {
                    if (ta.Bmode == buttonmode._if)
                        logicval = form1.senseData[ta.Bnum - 1] && ! form1.senseIgnore[ta.Bnum - 1];
                    else
                        logicval = !form1.senseData[ta.Bnum - 1] && ! form1.senseIgnore[ta.Bnum - 1];
                    inecbstack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else
                {
                    string em = "Error: ID out of range (a). " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);

                    buttonExceptionList.PerformClick();
                }
            }
            else if ((ta.Btype == buttontype.trackstate || ta.Btype == buttontype.trackstatefwd || ta.Btype == buttontype.trackstaterev) && (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot))
            {
               if (ta.Bnum > 0 && ta.Bnum <= 32)
                {
                    if (ta.Btype == buttontype.trackstate)
                        logicval = form1.TrackState[ta.Bnum - 1] == 1 || form1.TrackState[ta.Bnum - 1] == 2;
                    else if (ta.Btype == buttontype.trackstatefwd)
                        logicval = form1.TrackState[ta.Bnum - 1] == 1;
                    else if (ta.Btype == buttontype.trackstaterev)
                        logicval = form1.TrackState[ta.Bnum - 1] == 2;
                    if (ta.Bmode == buttonmode._ifnot)
                        logicval = !logicval;
                    inecbstack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else
                {
                    string em = "Error: ID out of range (b). " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);

                    buttonExceptionList.PerformClick();
                }
            }

            else if (ta.Btype == buttontype.auxstate && (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot))
            {
                if (ta.Bnum > 0 && ta.Bnum <= 96)
                {
                    logicval = form1.AuxState[ta.Bnum - 1];
                    if (ta.Bmode == buttonmode._ifnot)
                        logicval = !logicval;
                    inecbstack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else
                {
                    string em = "Error: ID out of range. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);

                    buttonExceptionList.PerformClick();
                }
            }
            else if (ta.Btype == buttontype.analogread && (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot))
            {
                if (ta.Bnum >= 1 && ta.Bnum <= 16)
                {
                    if (ta.Bmodenum3 == -1)
                    {
                        if (form1.RuntimeException)
                            throw new System.Exception("Error: analogread, third mode token not a number. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }
                    if (ta.Bmodenum2str == "<" || ta.Bmodenum2str == "<=" || ta.Bmodenum2str == ">" || ta.Bmodenum2str == ">=" || ta.Bmodenum2str == "=" || ta.Bmodenum2str == "!=")
                    {
                        // Only test the third token
                        if (ta.Bmodenum2str == "<")
                            logicval = form1.analogInput[ta.Bnum - 1] < ta.Bmodenum3;
                        if (ta.Bmodenum2str == "<=")
                            logicval = form1.analogInput[ta.Bnum - 1] <= ta.Bmodenum3;
                        if (ta.Bmodenum2str == ">")
                            logicval = form1.analogInput[ta.Bnum - 1] > ta.Bmodenum3;
                        if (ta.Bmodenum2str == ">=")
                            logicval = form1.analogInput[ta.Bnum - 1] >= ta.Bmodenum3;
                        if (ta.Bmodenum2str == "=")
                            logicval = form1.analogInput[ta.Bnum - 1] == ta.Bmodenum3;
                        if (ta.Bmodenum2str == "!=")
                            logicval = form1.analogInput[ta.Bnum - 1] != ta.Bmodenum3;
                    }
                    else
                    {
                        // Check for missing second and fourth tokens
                        if (ta.Bmodenum2 != -1)
                        {
                            if (ta.Bmodenum2 <= ta.Bmodenum3) // Test the values directly with the analogRead
                                logicval = ta.Bmodenum2 <= form1.analogInput[ta.Bnum - 1] &&
                                           form1.analogInput[ta.Bnum - 1] <= ta.Bmodenum3;
                            else    // Test the values reversed
                                logicval = ta.Bmodenum2 >= form1.analogInput[ta.Bnum - 1] &&
                                           form1.analogInput[ta.Bnum - 1] >= ta.Bmodenum3;
                        }
                    }
                    if (ta.Bmode == buttonmode._ifnot)
                        logicval = !logicval;
                    inecbstack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else
                {
                    string em = "Error: analogread, ID out of range 1-16. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);

                    buttonExceptionList.PerformClick();
                }
            }
            else if ((ta.Btype == buttontype.callbackifexp || ta.Btype == buttontype.callbackifnotexp || ta.Btype == buttontype.callbackexp) && (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot))
            {
                if (ta.Bnum > 0 && ta.Bnum <= 96)
                {
                    if (ta.Btype == buttontype.callbackifexp)
                        logicval = callbackifexp[ta.Bnum - 1];
                    else if (ta.Btype == buttontype.callbackifnotexp)
                        logicval = callbackifnotexp[ta.Bnum - 1];
                    else if (ta.Btype == buttontype.callbackexp)
                        logicval = callbackexp[ta.Bnum - 1];
                    if (ta.Bmode == buttonmode._ifnot)
                        logicval = !logicval;
                    inecbstack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else
                {
                    string em = "Error: ID out of range. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);

                    buttonExceptionList.PerformClick();
                }
            }
            else if (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot)
            {
                string em = "Error: if or ifnot not handled. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                AddException(em);
                if (form1.RuntimeException)
                    throw new System.Exception(em);

                buttonExceptionList.PerformClick();
            }

            if (ta.Bmode == buttonmode._else)
            {
                if (inecbstack.isTaLastOnStack(ta))
                    inecbstack.getLast.elseMode = true;
                else
                {
                    string em = "Error: not last on stack. Clauses out of proper sequence. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);

                    buttonExceptionList.PerformClick();
                }
            }
            else if (ta.Bmode == buttonmode._end)
            {
                if (inecbstack.isTaLastOnStack(ta))
                    inecbstack.inePop();
                else
                {
                    string em = "Error: not last on stack. Clauses out of proper sequence. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }

            }
            if (inecbstack.deepLogicVal)
            {
                executeAction(ta);
            }
            executeSense(ta);
            executeCallback(ta);

        }

        /// <summary>
        /// Runs one callback's command list at once, for a callback, callbackif or callbackifnot
        /// execute row coming from executeEvent. stype picks the list and the ignore array (0
        /// callback, 1 callbackif, 2 callbackifnot). An ignored callback is skipped unless the
        /// calling row has IsCbExForce set. Commands run through executeEvent on inecbstack, and
        /// each one that acts is added to doOneCallbackOutput for the tick to log.
        /// </summary>
        private void doOneCallback(int callID, buttontype bt, timedAction tap)
        {
            int stype = -1;			// Select the course of action
            if (bt == buttontype.callback)
            {
                if (callID >= 1 && callID <= 96)
                {
                    stype = 0;      // index for callback
                }
                else if (form1.RuntimeException)
                    throw new System.Exception("Error: ID < 1 or > 24 for callback. " + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            else if (bt == buttontype.callbackif || bt == buttontype.callbackifnot)
            {
                if (callID >= 1 && callID <= 96)
                {
                    if (bt == buttontype.callbackif)
                        stype = 1;  // index for callbackif
                    else
                        stype = 2;  // index for callbackifnot
                }
                else if (form1.RuntimeException)
                    throw new Exception("Error: ID < 1 or > 96 for callbackif or callbackifnot. " + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            else
            {
                string em = "Error: Button type must be callback, callbackif or callbackifnot. " + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                AddException(em);
                if (form1.RuntimeException)
                    throw new Exception(em);

                buttonExceptionList.PerformClick();
            }

            // Mark as being executed now
            cbtriggered[callID - 1] = false;

            // Clear deep stack for if conditions
            inecbstack.Clear();

            // The three event-list arrays, indexed first by stype and then by callID - 1:
            // callbackif 5 reads form1.callbackifeventlist[4].
            List<timedAction>[][] cbel = new List<timedAction>[3][];
            cbel[0] = form1.callbackeventlist;
            cbel[1] = form1.callbackifeventlist;
            cbel[2] = form1.callbackifnoteventlist;


            // The ignore arrays, in the same stype order as cbel.
            bool[][] cbignores = new bool[3][];
            cbignores[0] = cbignore;
            cbignores[1] = cbifignore;
            cbignores[2] = cbifnotignore;

            // A forced execute runs even when the callback is set to ignore.
            bool force = tap.IsCbExForce;

            // If no ignore has been called against this one then action the callback(s)
            if (!cbignores[stype][callID - 1] || force)
            {
                // Loop here to work through all the commands belonging to this callback or callbackif

                foreach (timedAction ta in cbel[stype][callID - 1])
                {
                    // Mark as being executed now
                    if (bt == buttontype.callback)
                        cbtriggered[callID - 1] = true;
                    else if (bt == buttontype.callbackif)
                        cbiftriggered[callID - 1] = true;
                    else if (bt == buttontype.callbackifnot)
                        cbifnottriggered[callID - 1] = true;


                    DateTime dt = DateTime.UtcNow;
                    ta.Eventtime = dt;
                    executeEvent(ta, inecbstack);
                    // Only commands other than if, ifnot, else and end, run while deepLogicVal is
                    // true, are recorded. Callback 7 gives a line starting E&07, callbackif 7
                    // gives E*07 and callbackifnot 7 gives E$07.
                    if (inecbstack.deepLogicVal && !(ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot || ta.Bmode == buttonmode._else || ta.Bmode == buttonmode._end))
                        doOneCallbackOutput += (stype == 0 ? "E&" : stype == 1 ? "E*" : "E$") + callID.ToString("D2") + " " + ta + "\n";
                }
                // Must not have an open if-else-end stack in callbacksx 
                if (inecbstack.Count > 0)
                {
                    // Every if or ifnot inside a callback must be closed by its end before the
                    // list ends. An open one is reported with stype and the last open item.
                    string em = "Error: callbackx (" + stype + ") if-else-end stack not empty at end of commands. &." + inecbstack.getLast;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }
            }
        }

        /// <summary>
        /// The once-a-second pass over all 96 callbacks, then over callbackif and callbackifnot for
        /// each sensor. A callback fires when it is not ignored, its gap has passed since its last
        /// due time and its count is not zero. Its commands run through executeEvent on inecbstack,
        /// which is cleared before each callback so none inherits another's open conditions.
        /// </summary>
        private void doCallbacks(DateTime dtnow)
        {
            for (int i = 0; i < 96; i++)
            {
                // Mark callback as not being executed now, unless it is
                cbtriggered[i] = false;
                // Clear deep stack for if conditions
                inecbstack.Clear();
                // A positive count is used up one firing at a time and a negative count never
                // changes: -1 fires at every gap without end, while 3 fires three times and then
                // stops. lastCall moves on by the gap, not to now, which keeps firings on a grid
                // counted from start: gap 5 from 12:00:00 gives 12:00:05, 12:00:10 and so on. A
                // gap of 0 leaves lastCall fixed, so the callback fires at every one-second check.
                if (!cbignore[i] && (lastCall[i] + TimeSpan.FromSeconds(form1.cbgap[i])) <= dtnow && form1.cbcount[i] != 0)
                {
                    lastCall[i] = lastCall[i] + TimeSpan.FromSeconds(form1.cbgap[i]);
                    if (form1.cbcount[i] > 0)
                        form1.cbcount[i]--;
                    // cbtriggered is set only when the list holds at least one command, so an
                    // empty callback still counts down but never shows as triggered.
                    foreach (timedAction ta in form1.callbackeventlist[i])
                    {
                        // Mark as being executed now
                        cbtriggered[i] = true;
                        ta.Eventtime = dtnow;
                        executeEvent(ta, inecbstack);
                        // Logged lines carry &, * or $ with the two-digit callback number, for
                        // example &07 for callback 7.
                        if (inecbstack.deepLogicVal && !(ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot || ta.Bmode == buttonmode._else || ta.Bmode == buttonmode._end))
                            if (sw != null)
                                sw.WriteLine(" &" + (i + 1).ToString("D2") + " " + ta);
                    }
                }
                // Checked after every callback number, fired or not, since the stack was cleared
                // just before.
                if (inecbstack.Count > 0)
                {
                    string em = ("Error: callback if-else-end stack not empty at end of commands. &." + inecbstack.getLast);
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }
            }

            // Callbackif j+1 fires only while sensor j+1 reads true, and callbackifnot j+1 only
            // while it reads false. form1.senseIgnore is not consulted here; only cbifignore and
            // cbifnotignore gate them. Count and gap follow the same rules as for plain callbacks.
            for (int j = 0; j < form1.senseData.Length; j++)
            {
                // Mark callback as not being executed now, unless it is
                cbiftriggered[j] = false;
                // Clear deep stack for if conditions
                inecbstack.Clear();
                // While the sensor reads false, lastCallIf does not move, so the first firings
                // after it turns true catch up one per check. With a gap of 10 s, a last due time
                // of 12:00:00 and the sensor true again at 12:01:00, it fires at each check from
                // 12:01:00 to 12:01:05 and then at 12:01:10.
                if (form1.senseData[j] && !cbifignore[j] && (lastCallIf[j] + TimeSpan.FromSeconds(form1.cbifgap[j])) <= dtnow && form1.cbifcount[j] != 0)
                {
                    lastCallIf[j] = lastCallIf[j] + TimeSpan.FromSeconds(form1.cbifgap[j]);
                    if (form1.cbifcount[j] > 0)
                        form1.cbifcount[j]--;
                    foreach (timedAction ta in form1.callbackifeventlist[j])
                    {
                        ta.Eventtime = dtnow;
                        // Mark as being executed now
                        cbiftriggered[j] = true;
                        ta.Eventtime = dtnow;
                        executeEvent(ta, inecbstack);
                        if (inecbstack.deepLogicVal && !(ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot || ta.Bmode == buttonmode._else || ta.Bmode == buttonmode._end))
                            if (sw != null)
                                sw.WriteLine(" *" + (j + 1).ToString("D2") + " " + ta);
                    }
                }
                if (inecbstack.Count > 0)
                {
                    string em = "Error: callback if-else-end stack not empty at end of commands. *." + inecbstack.getLast;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }

                // Mark callback as not being executed now, unless it is
                cbifnottriggered[j] = false;
                // Clear deep stack for if conditions
                inecbstack.Clear();
                // The mirror case for a false sensor, with its own count, gap and last-call time.
                if (!form1.senseData[j] && !cbifnotignore[j] && (lastCallIfnot[j] + TimeSpan.FromSeconds(form1.cbifnotgap[j])) <= dtnow && form1.cbifnotcount[j] != 0)
                {
                    lastCallIfnot[j] = lastCallIfnot[j] + TimeSpan.FromSeconds(form1.cbifnotgap[j]);
                    if (form1.cbifnotcount[j] > 0)
                        form1.cbifnotcount[j]--;
                    foreach (timedAction ta in form1.callbackifnoteventlist[j])
                    {
                        ta.Eventtime = dtnow;
                        // Mark as being executed now
                        cbifnottriggered[j] = true;
                        ta.Eventtime = dtnow;
                        executeEvent(ta, inecbstack);
                        if (inecbstack.deepLogicVal && !(ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot || ta.Bmode == buttonmode._else || ta.Bmode == buttonmode._end))
                            if (sw != null)
                                sw.WriteLine(" $" + (j + 1).ToString("D2") + " " + ta);
                    }
                }
                if (inecbstack.Count > 0)
                {
                    string em = "Error: callback if-else-end stack not empty at end of commands. $." + inecbstack.getLast;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }
            }
        }

        /// <summary>
        /// Each getDataStateString helper builds one labelled line of the state dump; the padded
        /// labels line up the bit and hex strings in the log. This one also notes the byte order,
        /// and getDataStateString3 the bit order, so a reader of the log knows which end holds ID
        /// 1.
        /// </summary>
        private string getDataStateString()
        {
            return "Track " + getTrackState() + " Pwm " + getPwmState() + (checkBoxBytesRtoL.Checked ? " byteR2L":" byteL2R");
        }

        private string getDataStateString1()
        {
            return "Aux " + getAuxState();
        }

        private string getDataStateString2()
        {
            return "TrackPower " + getTrackStatePower();
        }

        private string getDataStateString3()
        {
            return "CbIfIgnore    " + getCallbackIfIgnore() + (checkBoxBitsRtoL.Checked ? " bitR2L" : " bitL2R");
        }
        private string getDataStateString4()
        {
            return "CbIfnotIgnore " + getCallbackIfNotIgnore();
        }

        private string getDataStateString5()
        {
            return "Sense         " + getSenseData();

        }

        private string getDataStateString6()
        {
            return "SenseIgnore   " + getSenseIgnore();
        }

        private string getDataStateString7()
        {
            return "CbIgnore      " + getCallbackIgnore();
        }
        private string getDataStateString8()
        {
            return "AnalogRead    " + getAnalogState();
        }
        
        private string getDataStateString9()
        {
            return "CallbackExp         " + getCallbackExp();
        }
        private string getDataStateString10()
        {
            return "CallbackIfExp       " + getCallbackIfExp();
        }
        private string getDataStateString11()
        {
            return "CallbackIfNotExp    " + getCallbackIfNotExp();
        }
        
        private string getDataStateString12()
        {
            return "CallbackTriggered      " + getCallbackTriggered();
        }
        private string getDataStateString13()
        {
            return "CallbackIfTriggered    " + getCallbackIfTriggered();
        }
        private string getDataStateString14()
        {

            return "CallbackIfNotTriggered " + getCallbackIfNotTriggered();
        }
        
        private string getDataStateString15()
        {
            return "CallbackGap            " + getCallbackGap();
        }
        private string getDataStateString16()
        {
            return "CallbackIfGap          " + getCallbackIfGap();
        }
        private string getDataStateString17()
        {
            return "CallbackIfNotGap       " + getCallbackIfNotGap();
        }
        
        
        /// <summary>
        /// One digit per track, track 1 first. With RtoLbit checked, each new digit is put in
        /// front, so track 1 ends up rightmost: states {1, 0, 2} give 201, and unchecked give 102.
        /// The tests in executeEvent read 1 as forward and 2 as reverse.
        /// </summary>
        private string getTrackState()
        {
            string s = "";
            foreach (int ix in form1.TrackState)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = ix.ToString() + s;
                else
                    s += ix.ToString();
            }
            return s;
        }

        /// <summary>
        /// Two hex digits per entry. Right to left, {5, 10} gives "0A 05 " with a trailing space;
        /// left to right it gives "05 0A" with single spaces between.
        /// </summary>
        private string getTrackStatePower()
        {
            string s = "";
            bool p = true;
            foreach (int ix in form1.TrackStatePower)
            {
                if (checkBoxBytesRtoL.Checked)
                    s = ix.ToString("X2") + " " + s;
                else
                    s = s + (p ? "" : " ") + ix.ToString("X2");
                p = false;
            }
            return s;
        }

        /// <summary>
        /// Aux outputs as 1 and 0, in the chosen bit order.
        /// </summary>
        private string getAuxState()
        {
            string s = "";
            foreach (bool bix in form1.AuxState)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }
            return s;
        }

        /// <summary>
        /// Three hex digits per channel, so a reading of 1023 is 3FF; the order follows RtoLbyt, as
        /// in getTrackStatePower.
        /// </summary>
        private string getAnalogState()
        {

            string s = "";
            bool p = true;
            foreach (int ix in form1.analogInput)
            {
                if (checkBoxBytesRtoL.Checked)
                    s = ix.ToString("X3") + " " + s;
                else
                    s = s + (p ? "" : " ") + ix.ToString("X3");
                p = false;
            }
            return s;
        }
        /// <summary>
        /// Reads the PWM controls on form1 directly, two hex digits each, so 255 shows as FF.
        /// </summary>
        private string getPwmState()
        {

            string s = "";
            bool p = true;
            foreach (MultiNumericUpDown ms in form1.numericUpDownsPwm)
            {
                if (checkBoxBytesRtoL.Checked)
                    s = ms.Value.ToString("X2") + " " + s;
                else
                    s = s + (p ? "" : " ") + ms.Value.ToString("X2");
                p = false;
            }
            return s;
        }


        /// <summary>
        /// Triggered flags as 1 and 0. Each doCallbacks pass clears and sets them again, so they
        /// show which callbacks ran in the last check.
        /// </summary>
        private string getCallbackTriggered()
        {
            string s = "";
            foreach (bool bix in cbtriggered)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }
            return s;
        }
        private string getCallbackIfTriggered()
        {
            string s = "";
            foreach (bool bix in cbiftriggered)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }
            return s;
        }
        private string getCallbackIfNotTriggered()
        {
            string s = "";
            foreach (bool bix in cbifnottriggered)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }
            return s;
        }


        /// <summary>
        /// Expired flags: 1 where the callback's count has reached zero, read live from form1
        /// through the callbackexp property.
        /// </summary>
        private string getCallbackExp()
        {
            string s = "";
            foreach (bool bix in callbackexp)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }
            return s;
        }
        private string getCallbackIfExp()
        {
            string s = "";
            foreach (bool bix in callbackifexp)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }
            return s;
        }
        private string getCallbackIfNotExp()
        {
            string s = "";
            foreach (bool bix in callbackifnotexp)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }
            return s;
        }
        
        /// <summary>
        /// Each gap in seconds becomes one character of alphanumeric, so all 96 fit in one line: 0
        /// to 9 as digits, 10 as a, 12 as c, 35 as z, 36 as A, and 61 or more as Z. A single
        /// negative gap makes the whole line empty.
        /// </summary>
        private string getCallbackGap()
        {
            string s = "";
            int al = alphanumeric.Length - 1;
            foreach (int ix in form1.cbgap)
            {
                if (ix < 0)
                    return "";
                int i = (ix >= al) ? al : ix;

                if (checkBoxBitsRtoL.Checked)
                    s = alphanumeric[i].ToString() + s;
                else
                    s +=alphanumeric[i].ToString() ;
            }
            return s;
        }
        private string getCallbackIfGap()
        {
            string s = "";
            int al = alphanumeric.Length - 1;
            foreach (int ix in form1.cbifgap)
            {
                if (ix < 0)
                    return "";
                int i = (ix >= al) ? al : ix;
                if (checkBoxBitsRtoL.Checked)
                    s = alphanumeric[i].ToString() + s;
                else
                    s += alphanumeric[i].ToString();
            }
            return s;
        }
        private string getCallbackIfNotGap()
        {
            string s = "";
            int al = alphanumeric.Length - 1;
            foreach (int ix in form1.cbifnotgap)
            {
                if (ix < 0)
                    return "";
                int i = (ix >= al) ? al : ix;
                if (checkBoxBitsRtoL.Checked)
                    s = alphanumeric[i].ToString() + s;
                else
                    s += alphanumeric[i].ToString();
            }
            return s;
        }
        

        /// <summary>
        /// Ignore flags set by callback ignore and restore rows; a count row also clears them.
        /// </summary>
        private string getCallbackIgnore()
        {
            string s = "";
            foreach (bool bix in cbignore)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }
            return s;
        }
        private string getCallbackIfIgnore()
        {
            string s = "";
            foreach (bool bix in cbifignore)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }
            return s;
        }
        private string getCallbackIfNotIgnore()
        {
            string s = "";
            foreach (bool bix in cbifnotignore)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }
            return s;
        }
        /// <summary>
        /// Sensor inputs from form1, in the chosen bit order.
        /// </summary>
        private string getSenseData()
        {
            string s = "";
            foreach (bool bix in form1.senseData)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }

            return s;
        }
        /// <summary>
        /// Sensor ignore flags. In executeEvent an ignored sensor makes sense if false and sense
        /// ifnot true.
        /// </summary>
        private string getSenseIgnore()
        {
            string s = "";
            foreach (bool bix in form1.senseIgnore)
            {
                if (checkBoxBitsRtoL.Checked)
                    s = (bix ? "1" : "0") + s;
                else
                    s += bix ? "1" : "0";
            }

            return s;
        }

        private void timechanged()
        {
        }

        /// <summary>
        /// Runs one command against the given stack and reports whether it acted. Condition rows
        /// compute a truth value and push it, else and end adjust the top of the stack, and execute
        /// rows run their callback through doOneCallback. Then, only when the stack's deepLogicVal
        /// is true, the row is offered to executeAction, executeSense and executeCallback in that
        /// order; the first that handles its type ends the search with true.
        /// </summary>
        private bool executeEvent(timedAction ta, ineStack ieestack)
        {
            bool logicval = false;

            // Program off with ID 0 turns timer1 off at once. The current tick still finishes its
            // loop over rows that are already due.
            if (ta.Btype == buttontype.program)
            {
                if (ta.Bmode == buttonmode.stop_off && ta.Bnum == 0)
                    timer1.Enabled = false;
            }
            else if (ta.Btype == buttontype.sense && (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot))
            {
                // Sense conditions treat an ignored sensor as off: a sensor that reads true but is
                // ignored gives false for if and true for ifnot.
                if (ta.Bnum > 0 && ta.Bnum <= 96)
                {
                    if (ta.Bmode == buttonmode._if)
                        logicval = form1.senseData[ta.Bnum - 1] && !form1.senseIgnore[ta.Bnum - 1];
                    else
                        logicval = !form1.senseData[ta.Bnum - 1] || form1.senseIgnore[ta.Bnum - 1];
                    ieestack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else
                {
                    string em = "Error: sense ID should be between 1 and 96 inc. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }
            }
            else if ((ta.Btype == buttontype.trackstate || ta.Btype == buttontype.trackstatefwd || ta.Btype == buttontype.trackstaterev) && (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot))
            {
                // A track reads 1 for forward and 2 for reverse. trackstate is true for either, so
                // any other value counts as stopped.
                if (ta.Bnum > 0 && ta.Bnum <= 32)
                {
                    bool forward = form1.TrackState[ta.Bnum - 1] == 1;
                    bool reverse = form1.TrackState[ta.Bnum - 1] == 2;
                    if (ta.Btype == buttontype.trackstatefwd)
                        logicval = forward;
                    else if (ta.Btype == buttontype.trackstaterev)
                        logicval = reverse;
                    else if (ta.Btype == buttontype.trackstate)
                        logicval = forward || reverse;
                    if (ta.Bmode == buttonmode._ifnot)
                        logicval = !logicval;
                    ieestack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else
                {
                    string em = "Error: track ID should be between 1 and 32 inc. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }
            }
            else if (ta.Btype == buttontype.auxstate && (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot))
            {
                // Aux IDs 1 to 96 map to AuxState[ID - 1].
                if (ta.Bnum > 0 && ta.Bnum <= 96)
                {
                    logicval = form1.AuxState[ta.Bnum - 1];
                    if (ta.Bmode == buttonmode._ifnot)
                        logicval = !logicval;
                    ieestack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else
                {
                    string em = "Error: aux ID should be between 1 and 96 inc. " + ta  + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em );
                    buttonExceptionList.PerformClick();
                }
            }
            else if ((ta.Btype == buttontype.callbackifexp || ta.Btype == buttontype.callbackifnotexp || ta.Btype == buttontype.callbackexp) && (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot))
            {
                // An exp condition is true once that callback's count has reached zero. The
                // branches are split so that callbackexp and the two sensor-driven kinds each
                // check their own ID.
                if (ta.Btype == buttontype.callbackexp && ta.Bnum > 0 && ta.Bnum <= 96)
                {
                    if (ta.Btype == buttontype.callbackexp)
                        logicval = callbackexp[ta.Bnum - 1];
                    if (ta.Bmode == buttonmode._ifnot)
                        logicval = !logicval;
                    ieestack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else if ((ta.Btype == buttontype.callbackifexp || ta.Btype == buttontype.callbackifnotexp) && ta.Bnum > 0 && ta.Bnum <= 96)
                {
                    if (ta.Btype == buttontype.callbackifexp)
                        logicval = callbackifexp[ta.Bnum - 1];
                    else if (ta.Btype == buttontype.callbackifnotexp)
                        logicval = callbackifnotexp[ta.Bnum - 1];
                    if (ta.Bmode == buttonmode._ifnot)
                        logicval = !logicval;
                    ieestack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else
                {
                    string em = "Error: ID out of range. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }
            }
            else if (ta.Btype == buttontype.analogread && (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot))
            {
                // Analog IDs are 1 to 16. With an operator token, the reading is compared with the
                // third token, so < 512 is true for a reading of 300. Otherwise the second and
                // third tokens bound an inclusive range in either order, so 300 700 and 700 300
                // both accept 512. A second token of -1 leaves the result false, which ifnot turns
                // into true.
                if (ta.Bnum >= 1 && ta.Bnum <= 16)
                {
                    // With RuntimeException off, a missing number is not reported here and -1 is
                    // used as the value.
                    if (ta.Bmodenum3 == -1)
                    {
                        if (form1.RuntimeException)
                            throw new System.Exception("Error: analogread, third mode token not a number. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }
                    if (ta.Bmodenum2str == "<" || ta.Bmodenum2str == "<=" || ta.Bmodenum2str == ">" || ta.Bmodenum2str == ">=" || ta.Bmodenum2str == "=" || ta.Bmodenum2str == "!=")
                    {
                        // Only test the third token
                        if (ta.Bmodenum2str == "<")
                            logicval = form1.analogInput[ta.Bnum - 1] < ta.Bmodenum3;
                        if (ta.Bmodenum2str == "<=")
                            logicval = form1.analogInput[ta.Bnum - 1] <= ta.Bmodenum3;
                        if (ta.Bmodenum2str == ">")
                            logicval = form1.analogInput[ta.Bnum - 1] > ta.Bmodenum3;
                        if (ta.Bmodenum2str == ">=")
                            logicval = form1.analogInput[ta.Bnum - 1] >= ta.Bmodenum3;
                        if (ta.Bmodenum2str == "=")
                            logicval = form1.analogInput[ta.Bnum - 1] == ta.Bmodenum3;
                        if (ta.Bmodenum2str == "!=")
                            logicval = form1.analogInput[ta.Bnum - 1] != ta.Bmodenum3;
                    }
                    else
                    {
                        // Check for missing second and fourth tokens
                        if (ta.Bmodenum2 != -1)
                        {
                            if (ta.Bmodenum2 <= ta.Bmodenum3)
                                logicval = ta.Bmodenum2 <= form1.analogInput[ta.Bnum - 1] &&
                                           form1.analogInput[ta.Bnum - 1] <= ta.Bmodenum3;
                            else
                                logicval = ta.Bmodenum2 >= form1.analogInput[ta.Bnum - 1] &&
                                           form1.analogInput[ta.Bnum - 1] >= ta.Bmodenum3;
                        }
                    }
                    if (ta.Bmode == buttonmode._ifnot)
                        logicval = !logicval;
                    ieestack.inePush(new ineRuntimeStackItem(ta.Btype, ta.Bnum, ta.Bmode, logicval));
                }
                else
                {
                    string em = "Error: ID out of range. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }
            }
            else if (ta.Btype == buttontype.callback && ta.Bmode == buttonmode.execute )
            {
                if (ta.Bnum >= 1 && ta.Bnum <= 96)
                {
                    doOneCallback(ta.Bnum, ta.Btype, ta);
                }
            }
            else if ((ta.Btype == buttontype.callbackif || ta.Btype == buttontype.callbackifnot) && ta.Bmode == buttonmode.execute )
            {
                if (ta.Bnum >= 1 && ta.Bnum <= 96)
                {
                    doOneCallback(ta.Bnum, ta.Btype, ta);
                }
            }
            else if (ta.Bmode == buttonmode._if || ta.Bmode == buttonmode._ifnot)
            {
                string em = "Error: if or ifnot not handled. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                AddException(em);
                if (form1.RuntimeException)
                    throw new System.Exception(em);
                buttonExceptionList.PerformClick();
            }

            // Else only marks the top stack item, and only when isTaLastOnStack accepts this row
            // as matching it; end pops that item under the same test. Clauses out of order are
            // reported instead.
            if (ta.Bmode == buttonmode._else)
            {
                if (ieestack.isTaLastOnStack(ta))
                    ieestack.getLast.elseMode = true;
                else
                {
                    string em = "Error: not last on stack. Clauses out of proper sequence. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }
            }
            else if (ta.Bmode == buttonmode._end)
            {
                if (ieestack.isTaLastOnStack(ta))
                    ieestack.inePop();
                else
                {
                    string em = "Error: not last on stack. Clauses out of proper sequence. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(em);
                    if (form1.RuntimeException)
                        throw new System.Exception(em);
                    buttonExceptionList.PerformClick();
                }
            }

            // The order matters only for the return value, since each of the three methods handles
            // a separate set of types.
            if (ieestack.deepLogicVal)
            {
                if (executeAction(ta))
                    return true;
                if (executeSense(ta))
                    return true;
                if (executeCallback(ta))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Changes callback settings held by this form and by form1, and returns true when the row
        /// was one of these settings. ID 0 with ignore or restore affects all 96 of that kind.
        /// Count rows store form1.callbackCount(mode) and clear the ignore flag, and gap rows store
        /// the new gap. Exp rows only have their ID checked here, because their condition was
        /// already taken in executeEvent.
        /// </summary>
        private bool executeCallback(timedAction ta)
        {
            if (ta.Btype == buttontype.callback)
            {
                // Just turning callback on and off
                if (ta.Bnum == 0)
                {
                    for (int jj = 0; jj < 96; jj++)
                    {
                        if (ta.Bmode == buttonmode.ignore)
                        {
                            cbignore[jj] = true;
                        }
                        else if (ta.Bmode == buttonmode.restore)
                        {
                            cbignore[jj] = false;
                        }
                    }
                    // ID 0 returns after changing all 96 flags, before the range check below,
                    // which accepts only 1 to 96.
                    return true;
                }
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackif clause ID must be between 0 and 96 inclusive. " + ta  + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s );
                    buttonExceptionList.PerformClick();
                    return false;
                }
                // Other callback modes, execute among them, fall through to false at the end.
                if (ta.Bmode == buttonmode.ignore)
                {
                    cbignore[ta.Bnum - 1] = true;
                    return true;
                }
                if (ta.Bmode == buttonmode.restore)
                {
                    cbignore[ta.Bnum - 1] = false;
                    return true;
                }
            }
            else if (ta.Btype == buttontype.callbackif)
            {
                // Just turning callback on and off
                if (ta.Bnum == 0)
                {
                    for (int jj = 0; jj < 96; jj++)
                    {
                        if (ta.Bmode == buttonmode.ignore)
                            cbifignore[jj] = true;
                        else if (ta.Bmode == buttonmode.restore)
                            cbifignore[jj] = false;
                    }
                    return true;
                }
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackif clause ID must be between 0 and 96 inclusive. " + ta  + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s );
                    buttonExceptionList.PerformClick();
                    return false;
                }
                if (ta.Bmode == buttonmode.ignore)
                {
                    cbifignore[ta.Bnum - 1] = true;
                    return true;
                }
                if (ta.Bmode == buttonmode.restore)
                {
                    cbifignore[ta.Bnum - 1] = false;
                    return true;
                }
            }
            else if (ta.Btype == buttontype.callbackifnot)
            {
                // Just turning callback on and off
                if (ta.Bnum == 0)
                {
                    for (int jj = 0; jj < 96; jj++)
                    {
                        if (ta.Bmode == buttonmode.ignore)
                            cbifnotignore[jj] = true;
                        else if (ta.Bmode == buttonmode.restore)
                            cbifnotignore[jj] = false;
                    }
                    return true;
                }
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackifnot clause ID must be between 0 and 96 inclusive. " + ta  + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s );
                    buttonExceptionList.PerformClick();
                    return false;
                }
                if (ta.Bmode == buttonmode.ignore)
                {
                    cbifnotignore[ta.Bnum - 1] = true;
                    return true;
                }
                if (ta.Bmode == buttonmode.restore)
                {
                    cbifnotignore[ta.Bnum - 1] = false;
                    return true;
                }
            }
            else if (ta.Btype == buttontype.callbackcount)
            {
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackcount clause ID must be between 1 and 96 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                // Setting a count also clears cbignore, so a callback switched off by ignore fires
                // again at its next gap, with the count that form1.callbackCount gives for the
                // mode.
                form1.cbcount[ta.Bnum - 1] = form1.callbackCount(ta.Bmode);
                cbignore[ta.Bnum - 1] = false;
                return true;
            }        
            else if (ta.Btype == buttontype.callbackifcount)
            {
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackifcount clause ID must be between 1 and 96 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                form1.cbifcount[ta.Bnum - 1] = form1.callbackCount(ta.Bmode);
                cbifignore[ta.Bnum - 1] = false;
                return true;
            }
            else if (ta.Btype == buttontype.callbackifnotcount)
            {
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackifnotcount clause ID must be between 1 and 96 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                form1.cbifnotcount[ta.Bnum - 1] = form1.callbackCount(ta.Bmode);
                cbifnotignore[ta.Bnum - 1] = false;
                return true;
            }
            else if (ta.Btype == buttontype.callbackgap)
            {
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackgap clause ID must be between 1 and 96 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                // Only a row in nul mode with a gap above zero changes the gap. Zero or a negative
                // number leaves the old gap, and the row still returns true.
                if (ta.Bmode == buttonmode.nul)
                {
                    if (ta.Bmodenum > 0)
                        form1.cbgap[ta.Bnum - 1] = ta.Bmodenum;
                }
                return true;
            }
            else if (ta.Btype == buttontype.callbackifgap)
            {
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackifgap clause ID must be between 1 and 96 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                if (ta.Bmode == buttonmode.nul)
                {
                    if (ta.Bmodenum > 0)
                        form1.cbifgap[ta.Bnum - 1] = ta.Bmodenum;
                }
                return true;
            }
            else if (ta.Btype == buttontype.callbackifnotgap)
            {
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackifnotgap clause ID must be between 1 and 96 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                if (ta.Bmode == buttonmode.nul)
                {
                    if (ta.Bmodenum > 0)
                        form1.cbifnotgap[ta.Bnum - 1] = ta.Bmodenum;
                }
                return true;
            }
            else if (ta.Btype == buttontype.callbackexp)
            {
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackexp clause ID must be between 1 and 96 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                return true;
            }
            else if (ta.Btype == buttontype.callbackifexp)
            {
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackifexp clause ID must be between 1 and 96 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                return true;
            }
            else if (ta.Btype == buttontype.callbackifnotexp)
            {
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: callbackifnotexp clause ID must be between 1 and 96 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sense rows of any mode return true once the ID is in range. Only ignore and restore
        /// change form1.senseIgnore, so if, else and end sense rows reaching here also count as
        /// having acted.
        /// </summary>
        private bool executeSense(timedAction ta)
        {
            if (ta.Btype == buttontype.sense)
            {
                if (ta.Bnum < 1 || ta.Bnum > 96)
                {
                    string s = "Error: sense clause ID must be between 1 and 96 inclusive. " + ta  + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s );
                    buttonExceptionList.PerformClick();
                    return false;
                }
                if (ta.Bmode == buttonmode.ignore)
                {
                    form1.senseIgnore[ta.Bnum - 1] = true;
                }
                else if (ta.Bmode == buttonmode.restore)
                {
                    form1.senseIgnore[ta.Bnum - 1] = false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Drives outputs on form1 and returns true for any track, aux or PWM row with a valid ID,
        /// even when its mode changes nothing.
        /// </summary>
        private bool executeAction(timedAction ta)
        {
            if (ta.Btype == buttontype.track)
            {
                if (ta.Bnum < 0 || ta.Bnum > 32)
                {
                    string s = "Error: track clause ID must be between 0 and 32 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                // Track ID 0 is used only by stop, which stops every track. Forward, reverse or
                // an increment with ID 0 do nothing.
                if (ta.Bmode == buttonmode.stop_off)
                {
                    if (ta.Bnum == 0)
                        form1.trackButtonStop_Click();
                    else
                    {
                        // With a speed token, speed and direction are set together in one
                        // SpeedAndDirection call; without one, only Direction is assigned.
                        if (ta.Bmodenum2str != string.Empty)
                            form1.trainControlArray[ta.Bnum - 1].SpeedAndDirection(ta.Bmodenum2, GallavoControlLibrary.Direction.Stop);
                        else
                            form1.trainControlArray[ta.Bnum - 1].Direction = GallavoControlLibrary.Direction.Stop;
                    }
                }
                else if (ta.Bmode == buttonmode.forward_on)
                {
                    if (ta.Bnum != 0)
                    {
                        if (ta.Bmodenum2str != string.Empty)
                            form1.trainControlArray[ta.Bnum - 1].SpeedAndDirection(ta.Bmodenum2, GallavoControlLibrary.Direction.Forward);
                        else
                            form1.trainControlArray[ta.Bnum - 1].Direction = GallavoControlLibrary.Direction.Forward;
                    }
                }
                else if (ta.Bmode == buttonmode.reverse)
                {
                    if (ta.Bnum != 0)
                    {
                        if (ta.Bmodenum2str != string.Empty)
                            form1.trainControlArray[ta.Bnum - 1].SpeedAndDirection(ta.Bmodenum2, GallavoControlLibrary.Direction.Reverse);
                        else
                            form1.trainControlArray[ta.Bnum - 1].Direction = GallavoControlLibrary.Direction.Reverse;
                    }
                }
                else if (ta.Bmode == buttonmode.increment && ta.Bnum != 0)
                {
                    // An amount outside 0 to 100 becomes 0, so the row has no effect: inc 150
                    // leaves the speed as it was. Any word other than inc or dec also does
                    // nothing.
                    int v = (ta.Bmodenum >= 0 && ta.Bmodenum <= 100) ? ta.Bmodenum : 0;
                    if (ta.Bmodenum2str == "dec")
                    {
                        form1.trainControlArray[ta.Bnum - 1].Speed -= v ;
                    }
                    else if (ta.Bmodenum2str == "inc")
                    {
                        form1.trainControlArray[ta.Bnum - 1].Speed += v;
                    }
                }
                return true;
            }
            else if (ta.Btype == buttontype.aux)
            {
                if (ta.Bnum < 0 || ta.Bnum > 96)
                {
                    string s = "Error: aux clause ID must be between 0 and 96 inclusive. " + ta + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s);
                    buttonExceptionList.PerformClick();
                    return false;
                }
                // ID 0 switches all aux outputs through form1's all-off and all-on actions. Other
                // IDs set the matching checkbox, with ID 1 mapping to checkBox[0].
                if (ta.Bmode == buttonmode.stop_off)
                {
                    if (ta.Bnum == 0)
                        form1.auxButtonOff_Click();
                    else
                        form1.checkBox[ta.Bnum - 1].Checked = false;
                }
                else if (ta.Bmode == buttonmode.forward_on)
                {
                    if (ta.Bnum == 0)
                        form1.auxButtonOn_Click();
                    else
                        form1.checkBox[ta.Bnum - 1].Checked = true;
                }
                return true;
            }
            else if (ta.Btype == buttontype.pwm)
            {
                if (ta.Bnum < 0 || ta.Bnum > 24)
                {
                    string s = "Error: pwm clause ID must be between 0 and 16 inclusive. " + ta  + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                    AddException(s);
                    if (form1.RuntimeException)
                        throw new System.Exception(s );
                    buttonExceptionList.PerformClick();
                    return false;
                }
                // ID 0 turns all PWM outputs off whatever the value. Other IDs need a value from 0
                // to 255 and set the control at index ID - 1.
                if (ta.Bnum == 0)
                    form1.pwmButtonOff_Click();
                else
                {
                    if (ta.Bmodenum < 0 || ta.Bmodenum > 255)
                    {
                        string s = "Error: pwm clause value must be between 0 and 255 inclusive. " + ta  + "\n" + System.Reflection.MethodBase.GetCurrentMethod().Name;
                        AddException(s);
                        if (form1.RuntimeException)
                            throw new System.Exception(s );
                        buttonExceptionList.PerformClick();
                        return false;
                    }
                    form1.numericUpDownsPwm[ta.Bnum - 1].Value = ta.Bmodenum;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs once a second, enabled from the start in InitializeComponent, and does nothing
        /// while a run is active. It shows the live sensor, track, aux, analog and PWM state and
        /// blanks the boxes that only mean something during a run.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (timer1.Enabled)
                return;
            textBoxTimeOffset.Text = "";
            textBoxSensor.Text = getSenseData();
            textBoxIgnore.Text = "";
            textBoxCallback.Text = "";
            textBoxCallbackIf.Text = "";
            textBoxCallbackIfNot.Text = "";
            textBoxCallbackTriggered.Text = "";
            textBoxCallbackIfTriggered.Text = "";
            textBoxCallbackIfNotTriggered.Text = "";
            textBoxTrackState.Text = getTrackState();
            textBoxAuxState.Text = getAuxState();

            DisplayAnalogInput();
            DisplayPwmOutput();
        }

        /// <summary>
        /// Saves the option to the ini file and recolours all bit displays and the analog boxes.
        /// </summary>
        private void checkBoxColor_CheckedChanged(object sender, EventArgs e)
        {
            textBoxCallbackIfTriggered.DigitColor = checkBoxColor.Checked;
            form1.ini.IniWriteValue("global", "digitcolor", checkBoxColor.Checked ? "1" : "0");
            setDigitColor(checkBoxColor.Checked);
        }

        /// <summary>
        /// Saves the bit order and flips RtoL on every bit display. The strings themselves come out
        /// in the new order at the next tick or timer2 refresh, since the get methods read the same
        /// checkbox.
        /// </summary>
        private void checkBoxBitsRtoL_CheckedChanged(object sender, EventArgs e)
        {
            form1.ini.IniWriteValue("global", "digitcolorbits", checkBoxBitsRtoL.Checked ? "1" : "0");
            textBoxSensor.RtoL = checkBoxBitsRtoL.Checked;
            textBoxIgnore.RtoL = checkBoxBitsRtoL.Checked;
            textBoxCallback.RtoL = checkBoxBitsRtoL.Checked;
            textBoxCallbackIf.RtoL = checkBoxBitsRtoL.Checked;
            textBoxCallbackIfNot.RtoL = checkBoxBitsRtoL.Checked;
            textBoxCallbackTriggered.RtoL = checkBoxBitsRtoL.Checked;
            textBoxCallbackIfTriggered.RtoL = checkBoxBitsRtoL.Checked;
            textBoxCallbackIfNotTriggered.RtoL = checkBoxBitsRtoL.Checked;
            textBoxTrackState.RtoL = checkBoxBitsRtoL.Checked;
            textBoxAuxState.RtoL = checkBoxBitsRtoL.Checked;
        }

        /// <summary>
        /// Saves the byte order and recolours the analog boxes, because their channel mapping
        /// reverses. It then refills them and the PWM line at once and gives the PWM display the
        /// new order.
        /// </summary>
        private void checkBoxBytesRtoL_CheckedChanged(object sender, EventArgs e)
        {
            form1.ini.IniWriteValue("global", "digitcolorbytes", checkBoxBytesRtoL.Checked ? "1" : "0");
            setDigitColor(checkBoxColor.Checked);
            DisplayAnalogInput();
            DisplayPwmOutput();
            textBoxPwmState.RtoLbyte = checkBoxBytesRtoL.Checked;
        }

        /// <summary>
        /// The dialog is modal, so an error reported through PerformClick from timer1_Tick halts
        /// that tick until the user closes the list, and ticks arriving meanwhile return at the
        /// re-entry guard. A disposed dialog is not shown.
        /// </summary>
        private void buttonExceptionList_Click(object sender, EventArgs e)
        {
            if (formDuinoMessages!= null && !formDuinoMessages.IsDisposed)
                formDuinoMessages.ShowDialog();
        }
    }
}
