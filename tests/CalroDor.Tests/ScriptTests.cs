/*
 * Tests the script engine from end to end. Each test writes a script to a temp file, loads it
 * through form1.LoadScript into a FormEvents window and runs it with that window's buttons. It
 * then checks the lines the device received and form1's public state arrays. xUnit builds a new
 * instance for every test, so each test gets its own device process, a Form1 started without saved
 * settings and an open connection, all ended in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalroDor;
using GallavoControlLibrary;
using Xunit;
using static CalroDor.Tests.Helpers;

namespace CalroDor.Tests
{
    /// <summary>
    /// Scripts loaded through the main window's loader and run in the Events window, with the
    /// main window connected to the Arduino's stand-in.
    /// </summary>
    public class ScriptTests : IDisposable
    {
        readonly ArduinoStandIn arduino = new ArduinoStandIn();
        readonly Form1 form1 = start();
        readonly string scriptPath = Path.Combine(Path.GetTempPath(), "calrodor-test-script.txt");

        public ScriptTests()
        {
            connect(form1, arduino);
        }

        public void Dispose()
        {
            // ToArray copies the list first, because closing a form changes Application.OpenForms
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Close();
            form1.Dispose();
            arduino.Dispose();
        }

        FormEvents open(params string[] lines)
        {
            File.WriteAllLines(scriptPath, lines);
            FormEvents events = new FormEvents(form1, form1.LoadScript(scriptPath));
            events.Show();
            Application.DoEvents();
            return events;
        }

        /// <summary>
        /// The Events window's timer turning off marks the end of the script; the assert fails if
        /// it is still on after the limit.
        /// </summary>
        static void run(FormEvents events, int milliseconds = 10000)
        {
            find<Button>(events, "buttonRun").PerformClick();
            Assert.True(pumpUntil(() => !events.getTimer1Enabled(), milliseconds));
        }

        readonly List<string> answered = new List<string>();

        /// <summary>
        /// Answers every modal window (a message box, the exception list) that opens while the
        /// test pumps messages, and notes its title.
        /// </summary>
        System.Windows.Forms.Timer answer(DialogResult result)
        {
            // A Windows Forms timer ticks on the UI thread, so it also fires inside a modal
            // window's own message loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    answered.Add(form.Text);
                    // Setting DialogResult closes the modal form and makes its ShowDialog return
                    // that result.
                    form.DialogResult = result;
                }
            };
            timer.Start();
            return timer;
        }

        string auxStates(int first, int last)
        {
            // Aux numbers are 1-based and inclusive. For example, auxStates(11, 22) skips 10
            // states and takes 12, one 1 or 0 for each aux from 11 to 22.
            return string.Concat(form1.AuxState.Skip(first - 1).Take(last - first + 1).Select(on => on ? "1" : "0"));
        }

        [Fact]
        public void LoadBuildsRowsAndCallbackBodies()
        {
            FormEvents events = open(
                "00:00:00 callback 3 thrice-5 body",
                "00:00:00 aux 1 on",
                "00:00:00 callback 3 end",
                "00:00:00 callbackifnot 4 repeat",
                "00:00:00 aux 2 on",
                "00:00:00 callbackifnot 4 end",
                "a comment",
                "00:00:01.5 track 2 reverse-30 backwards");
            // Callback clause lines become callback bodies, not rows, so only the comment row and
            // the track row appear.
            ListView list = find<ListView>(events, "listView1");
            Assert.Equal(2, list.Items.Count);
            // A comment row has an empty first column.
            Assert.Equal("", list.Items[0].Text);
            // Sub-item 1 is skipped. The others hold the offset as days.hh:mm:ss.ff, then the
            // type, ID, mode and comment, with its leading space.
            Assert.Equal(new[] { "00.00:00:01.50", "track", "2", "reverse-30", " backwards" },
                list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Where((s, i) => i != 1).Select(s => s.Text));
            // Callback arrays are 0-based, so callback 3 is at index 2. thrice-5 is read as a
            // count of 3 and a gap of 5.
            Assert.Equal(buttontype.aux, form1.callbackeventlist[2].Single().Btype);
            Assert.Equal(3, form1.cbcount[2]);
            Assert.Equal(5, form1.cbgap[2]);
            // repeat is stored as a count of -1, and with no gap given the gap is 1.
            Assert.Equal(-1, form1.cbifnotcount[3]);
            Assert.Equal(1, form1.cbifnotgap[3]);
            Assert.Single(form1.callbackifnoteventlist[3]);
            events.Close();

            // A new load starts from fresh callbacks.
            open("00:00:01 aux 1 on").Close();
            // Loading a new script resets callback 3 to an empty body, a count of 0 and a gap of
            // 1.
            Assert.Empty(form1.callbackeventlist[2]);
            Assert.Equal(0, form1.cbcount[2]);
            Assert.Equal(1, form1.cbgap[2]);
        }

        [Theory]
        [InlineData("00:00:01 aux 1 on|00:00:02 aux 99 on", "line 2: Error: aux ID is not valid. 99")]
        [InlineData("00:00:01 auxstate 1 if|00:00:01 aux 1 on", "auxstate 1 _if else = false")]
        [InlineData("00:00:00 callback 1 repeat|00:00:00 aux 1 on", "callback clause left open")]
        public void LoadRefusesABadScript(string lines, string message)
        {
            // Each InlineData string is split on '|' into script lines; the loader's message names
            // the failing line with a 1-based number.
            File.WriteAllLines(scriptPath, lines.Split('|'));
            Exception ex = Assert.ThrowsAny<Exception>(() => form1.LoadScript(scriptPath));
            Assert.Contains(message, ex.Message);
        }

        [Fact]
        public void RunDrivesTracksAuxAndPwmUntilProgramOff()
        {
            FormEvents events = open(
                "00:00:00.1 track 1 forward-50",
                "00:00:00.1 track 2 reverse-30",
                "00:00:00.2 track 1 10-inc",
                "00:00:00.2 track 2 5-dec",
                "00:00:00.2 aux 1 on",
                "00:00:00.3 aux 1 off",
                "00:00:00.3 pwm 3 200",
                "00:00:00.4 pwm 0 0",
                "00:00:00.4 aux 0 on",
                "00:00:00.5 track 0 stop",
                "00:00:00.5 program 0 off",
                "00:00:05 aux 0 off");
            // The 3-second limit passes only if program 0 off ends the run at 0.5 s, before the
            // 5-second row.
            run(events, 3000);
            // A track line reads T, track, direction (1 forward, 2 reverse, 0 stop) and power.
            // Traced: 50 plus 10-inc gives 60, and 30 minus 5-dec gives 25. pwm 0 and aux 0 reach
            // every channel; only PWM 3 and aux 96 are checked here.
            foreach (string line in new[] { "T 1 1 50", "T 2 2 30", "T 1 1 60", "T 2 2 25", "A 1 1", "A 1 0", "P 3 200", "P 3 0", "A 96 1", "T 1 0 60" })
                Assert.True(arduino.received(line), line);
            // track 0 stop stops every track but keeps its power, so track 1 keeps 60; the
            // unreached aux 0 off row leaves every aux on.
            Assert.All(form1.TrackState, state => Assert.Equal(0, state));
            Assert.Equal(60, form1.TrackStatePower[0]);
            Assert.All(form1.AuxState, Assert.True);
        }

        [Fact]
        public void ConditionsChooseTheLiveBranch()
        {
            // The device sets sense 5 and analog input 3 = 700; aux 7 and reverse on track 4 are
            // set on the form before loading.
            arduino.send("s 5 1");
            arduino.send("a 3 700");
            Assert.True(pumpUntil(() => form1.senseData[4] && form1.analogInput[2] == 700));
            form1.checkBox[6].Checked = true;
            form1.trainControlArray[3].Direction = Direction.Reverse;
            FormEvents events = open(
                "00:00:00.1 sense 5 if",
                "00:00:00.1 aux 11 on",
                "00:00:00.1 sense 5 else",
                "00:00:00.1 aux 12 on",
                "00:00:00.1 sense 5 end",
                "00:00:00.2 sense 5 ignore",
                "00:00:00.3 sense 5 if",
                "00:00:00.3 aux 13 on",
                "00:00:00.3 sense 5 end",
                "00:00:00.4 sense 5 restore",
                "00:00:00.5 trackstaterev 4 if",
                "00:00:00.5 aux 14 on",
                "00:00:00.5 trackstaterev 4 end",
                "00:00:00.5 trackstatefwd 4 if",
                "00:00:00.5 aux 15 on",
                "00:00:00.5 trackstatefwd 4 end",
                "00:00:00.5 trackstate 4 ifnot",
                "00:00:00.5 aux 16 on",
                "00:00:00.5 trackstate 4 end",
                "00:00:00.6 auxstate 7 if",
                "00:00:00.6 analogread 3 if->=-700",
                "00:00:00.6 aux 17 on",
                "00:00:00.6 analogread 3 else",
                "00:00:00.6 aux 18 on",
                "00:00:00.6 analogread 3 end",
                "00:00:00.6 auxstate 7 end",
                "00:00:00.7 analogread 3 if-800-600",
                "00:00:00.7 aux 19 on",
                "00:00:00.7 analogread 3 end",
                "00:00:00.7 analogread 3 ifnot-0-500",
                "00:00:00.7 aux 20 on",
                "00:00:00.7 analogread 3 end",
                "00:00:00.8 callbackexp 9 if",
                "00:00:00.8 aux 21 on",
                "00:00:00.8 callbackexp 9 end",
                "00:00:00.8 callbackifnotexp 9 ifnot",
                "00:00:00.8 aux 22 on",
                "00:00:00.8 callbackifnotexp 9 end");
            run(events);
            // Traced from aux 11. Sense 5 is live, so 11 is on and its else, 12, is off; 13 stays
            // off while sense 5 is ignored. Track 4 in reverse gives 14 on and 15 off, and
            // trackstate counts it as set, so the ifnot leaves 16 off. Under aux 7, 700 >= 700
            // gives 17 on and 18 off. 700 lies inside 600-800, given high first, so 19 is on, and
            // outside 0-500, so 20 is on. Callback 9, never defined, meets both callbackexp if (21
            // on) and callbackifnotexp, so that ifnot skips 22.
            Assert.Equal("100100101110", auxStates(11, 22));
        }

        [Fact]
        public void CallbacksRunByGapCountAndSensor()
        {
            arduino.send("s 5 1");
            Assert.True(pumpUntil(() => form1.senseData[4]));
            FormEvents events = open(
                "00:00:00 callback 1 twice",
                "00:00:00 track 1 10-inc",
                "00:00:00 callback 1 end",
                "00:00:00 callbackif 5 repeat-1",
                "00:00:00 track 2 10-inc",
                "00:00:00 callbackif 5 end",
                "00:00:00 callbackifnot 6 once",
                "00:00:00 track 3 10-inc",
                "00:00:00 callbackifnot 6 end",
                "00:00:00 callback 2 once",
                "00:00:00 track 4 10-inc",
                "00:00:00 callback 2 end",
                "00:00:00 callbackifnot 7 repeat",
                "00:00:00 track 5 10-inc",
                "00:00:00 callbackifnot 7 end",
                "00:00:00 callbackifnot 8 repeat",
                "00:00:00 track 6 10-inc",
                "00:00:00 callbackifnot 8 end",
                "00:00:00.1 callbackifnot 0 ignore",
                "00:00:00.1 callbackifnot 6 restore",
                "00:00:00.1 callbackifnot 7 restore",
                "00:00:00.1 callbackifnotgap 7 100",
                "00:00:00.1 callback 2 ignore",
                "00:00:00.2 callback 2 execute",
                "00:00:00.3 callback 2 execute-force",
                "00:00:03.5 callbackexp 1 if",
                "00:00:03.5 aux 30 on",
                "00:00:03.5 callbackexp 1 end",
                "00:00:03.6 callbackcount 1 once",
                "00:00:04.5 aux 31 on");
            run(events);
            int[] power = form1.TrackStatePower;
            // Callback 1 runs twice, and callbackcount 1 once adds one more run: 3 x 10 = 30.
            // Callbackif 5 repeats each second while sense 5 is on, so it reaches at least 30.
            // Callbackifnot 6 runs once after the ignore on ID 0, which covers them all, is lifted
            // for it. Callback 2, ignored, runs only on execute-force. Callbackifnot 7 is restored
            // with a 100 s gap the run never reaches, and 8 stays ignored.
            Assert.Equal(new[] { 30, 10, 10, 0, 0 }, new[] { power[0], power[2], power[3], power[4], power[5] });
            Assert.True(power[1] >= 30);
            // Aux 30 shows callbackexp 1 holding after callback 1's runs; aux 31, the last row,
            // ends the run.
            Assert.Equal("11", auxStates(30, 31));
        }

        [Fact]
        public void RunErrorsAreListedOrThrown()
        {
            // Here auxstate 1 ends while sense 5 is still open. The loader accepts this, and the
            // error shows only at run time.
            string[] script = {
                "00:00:00.1 auxstate 1 if",
                "00:00:00.1 sense 5 if",
                "00:00:00.1 auxstate 1 end",
                "00:00:00.1 sense 5 end" };
            File.Delete(Path.Combine(binDir, "ExceptionList.txt"));
            FormEvents events = open(script);
            // By default the error is written to ExceptionList.txt and shown in a modal Exception
            // List window; answering OK lets the run finish.
            using (answer(DialogResult.OK))
                run(events);
            Assert.Contains("Error: not last on stack. Clauses out of proper sequence.", File.ReadAllText(Path.Combine(binDir, "ExceptionList.txt")));
            Assert.Contains("Exception List", answered);
            events.Close();

            // With this option on, the error escapes into the message pump instead; pumpUntil(()
            // => false) would otherwise wait five seconds and return false.
            find<CheckBox>(form1, "checkBoxRuntimeException").Checked = true;
            find<Button>(open(script), "buttonRun").PerformClick();
            Exception thrown = Assert.ThrowsAny<Exception>(() => pumpUntil(() => false));
            Assert.Contains("Clauses out of proper sequence", thrown.Message);
        }

        [Fact]
        public void StopPausesAndAllStopStopsTracksAndAux()
        {
            FormEvents events = open(
                "00:00:00.1 track 1 forward-40",
                "00:00:00.1 aux 1 on",
                "00:00:30 aux 2 on");
            File.Delete(Path.Combine(binDir, "TimeSequenceLog.txt"));
            find<Button>(events, "buttonRun").PerformClick();
            Assert.True(pumpUntil(() => form1.AuxState[0]));
            find<Button>(events, "buttonStop").PerformClick();
            // Stop only pauses: the timer is off, but tracks and aux keep their state until All
            // stop.
            Assert.False(events.getTimer1Enabled());
            find<Button>(events, "buttonAllStop").PerformClick();
            // All stop sends a stop for track 1 that keeps its power of 40, and aux 1 off.
            Assert.True(arduino.received("T 1 0 40"));
            Assert.True(arduino.received("A 1 0"));
            Assert.Equal(0, form1.TrackState[0]);
            Assert.False(form1.AuxState[1]);

            // The log of the stopped run is released by the next run, which logs its events.
            find<Button>(events, "buttonRun").PerformClick();
            Assert.True(pumpUntil(() => form1.AuxState[0]));
            events.Close();
            // The log is expected to hold the Stop and All stop/off entries, the aux 1 event row
            // in the padded form ToString gives, and a sense line.
            string log = File.ReadAllText(Path.Combine(binDir, "TimeSequenceLog.txt"));
            Assert.Contains("\nStop ", log);
            Assert.Contains("\nAll stop/off ", log);
            Assert.Contains("n    00.00:00:00.10 aux                  1 on ", log);
            Assert.Contains("Sense         000", log);
        }

        [Fact]
        public void ContinueAndRunSelectedToEndPassUntimedRows()
        {
            // Both buttons are hidden in the designer, and Continue is on no form: its handler is
            // called directly.
            FormEvents events = open(
                "00:00:00.1 aux 1 on",
                "00:00:30 aux 2 on",
                "a comment row",
                "00:00:30.1 aux 3 on");
            find<Button>(events, "buttonRun").PerformClick();
            Assert.True(pumpUntil(() => form1.AuxState[0]));
            find<Button>(events, "buttonStop").PerformClick();
            typeof(FormEvents).GetMethod("buttonContinue_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(events, new object[] { null, EventArgs.Empty });
            Assert.True(pumpUntil(() => !events.getTimer1Enabled()));
            // To give "111" within pumpUntil's five-second default, Continue must run the
            // 30-second rows and the untimed comment row without waiting out their times.
            Assert.Equal("111", auxStates(1, 3));

            form1.auxButtonOff_Click();
            // Row 2 is the comment row, so running from it switches only aux 3 on, after the
            // all-off before.
            find<ListView>(events, "listView1").Items[2].Selected = true;
            Button fromSelected = find<Button>(events, "buttonRunSelectedToEnd");
            // PerformClick raises Click only for a control that can be selected, and a hidden one
            // cannot be.
            fromSelected.Visible = true;
            fromSelected.PerformClick();
            Assert.True(pumpUntil(() => !events.getTimer1Enabled()));
            Assert.Equal("001", auxStates(1, 3));
        }

        [Fact]
        public void StateDisplayAndItsOptionsLast()
        {
            arduino.send("s 5 1");
            FormEvents events = open("00:00:00.1 aux 3 on");
            run(events);
            // Bits run right to left by default, so aux 3 on ends the text in 00100, with aux 1
            // last.
            Assert.EndsWith("00100", find<TextBox>(events, "textBoxAuxState").Text);
            // The sensor box is polled because it fills in only after the device's line is read;
            // it is 96 characters long.
            Assert.True(pumpUntil(() => find<TextBox>(events, "textBoxSensor").Text.EndsWith("10000")));
            Assert.Equal(96, find<TextBox>(events, "textBoxSensor").Text.Length);
            // These three options are expected to be saved when the window closes and restored in
            // the next one.
            find<CheckBox>(events, "checkBoxBitsRtoL").Checked = false;
            find<CheckBox>(events, "checkBoxBytesRtoL").Checked = true;
            find<CheckBox>(events, "checkBoxColor").Checked = false;
            events.Close();

            events = open("00:00:00.1 aux 3 on");
            Assert.False(find<CheckBox>(events, "checkBoxBitsRtoL").Checked);
            Assert.True(find<CheckBox>(events, "checkBoxBytesRtoL").Checked);
            Assert.False(find<CheckBox>(events, "checkBoxColor").Checked);
            // With bits left to right and bytes right to left, the set bit is expected fifth from
            // the start.
            Assert.True(pumpUntil(() => find<TextBox>(events, "textBoxSensor").Text.StartsWith("00001")));
        }

        [Fact]
        public void RunWithoutTheArduinoOnceAccepted()
        {
            // Clicking Connect while connected disconnects.
            find<Button>(form1, "buttonConnect").PerformClick();
            Assert.False(form1.isConnected);
            FormEvents events = open("00:00:00.1 aux 3 on");
            using (answer(DialogResult.Cancel))
                find<Button>(events, "buttonRun").PerformClick();
            // Cancel on the prompt keeps the script from starting.
            Assert.False(events.getTimer1Enabled());

            using (answer(DialogResult.OK))
            {
                find<Button>(events, "buttonRun").PerformClick();
                Assert.True(form1.runWithoutArduino);
                Assert.True(pumpUntil(() => !events.getTimer1Enabled()));
            }
            // answered holds window titles, so this is the prompt's title; the flag is cleared
            // once the run ends.
            Assert.Contains("Do you want to continue?", answered);
            Assert.True(form1.AuxState[2]);
            Assert.False(form1.runWithoutArduino);
            Assert.Equal("Not connected", find<StatusStrip>(form1, "statusStrip1").Items[0].Text);
        }
    }
}
