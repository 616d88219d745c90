/*
 * Shared helpers that build the main window, find its controls by name and pump Windows Forms
 * messages while a test waits. They also wrap a python3 child process running stubs/arduino.py,
 * which plays the serial device. Tests call start, then connect with an ArduinoStandIn, whose
 * first printed line names the port. They then check the lines it prints with received.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CalroDor;

namespace CalroDor.Tests
{
    static class Helpers
    {
        /// <summary>
        /// form1.ini is looked for in this folder, next to the program's assembly.
        /// </summary>
        public static readonly string binDir = Path.GetDirectoryName(typeof(Form1).Assembly.Location);

        /// <summary>
        /// Starts the program's main window afresh, without saved settings unless keepIni.
        /// </summary>
        public static Form1 start(bool keepIni = false)
        {
            // Deleting the ini drops any settings saved by an earlier test; File.Delete does
            // nothing when the file is absent.
            if (!keepIni)
                File.Delete(Path.Combine(binDir, "form1.ini"));
            Form1 form1 = new Form1();
            form1.Show();
            // Processes pending messages, so the shown window has loaded before the test reads it.
            Application.DoEvents();
            return form1;
        }

        public static T find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; Single throws when no control, or more than one, has
            // the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static bool pumpUntil(Func<bool> done, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checked once more after the loop, so a condition that turned true right at the
            // deadline still counts.
            return done();
        }

        public static void connect(Form1 form1, ArduinoStandIn arduino)
        {
            find<ComboBox>(form1, "comboBoxPort").Text = arduino.Port;
            find<Button>(form1, "buttonConnect").PerformClick();
            // Fails at once, instead of letting later checks time out.
            if (!form1.isConnected)
                throw new Exception("not connected to " + arduino.Port);
        }
    }

    /// <summary>
    /// Runs stubs/arduino.py and collects the lines it prints.
    /// </summary>
    sealed class ArduinoStandIn : IDisposable
    {
        readonly Process process;
        public readonly BlockingCollection<string> lines = new BlockingCollection<string>();
        public readonly string Port;

        public ArduinoStandIn()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder until it finds a folder that holds
            // stubs/arduino.py.
            while (!File.Exists(Path.Combine(root, "stubs", "arduino.py")))
                root = Path.GetDirectoryName(root);
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "arduino.py") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // A background thread reads the child's output, so a blocked read never keeps the test
            // process alive. Every line is kept for the whole life of the object.
            new Thread(() =>
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                    lines.Add(line);
            }) { IsBackground = true }.Start();
            // Blocks until the script prints its first line and takes it as the port name; Take
            // removes it from lines.
            Port = lines.Take();
        }

        public void send(string line)
        {
            process.StandardInput.WriteLine(line);
            process.StandardInput.Flush();
        }

        public bool received(string line, int milliseconds = 5000)
        {
            // Searches all output so far, not only output after the last action. It pumps messages
            // meanwhile, so the form can keep sending.
            return Helpers.pumpUntil(() => lines.Contains(line), milliseconds);
        }

        public void Dispose()
        {
            // WaitForExit after Kill makes sure the Python process is gone before the next test
            // starts another.
            process.Kill();
            process.WaitForExit();
        }
    }
}
