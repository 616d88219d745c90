/*
 * Tests the serial link in both directions against the Python device process. Control changes
 * become protocol lines, and the device's s and a lines fill senseData and analogInput. Nothing is
 * sent before connecting. Arrays are 0-based, while protocol numbers are 1-based.
 */
using System.Windows.Forms;
using CalroDor;
using GallavoControlLibrary;
using Xunit;
using static CalroDor.Tests.Helpers;

namespace CalroDor.Tests
{
    public class SerialTests
    {
        [Fact]
        public void ControlChangesReachTheDeviceAsProtocolLines()
        {
            using (ArduinoStandIn arduino = new ArduinoStandIn())
            using (Form1 form1 = start())
            {
                connect(form1, arduino);
                // checkBox[2] is aux 3, and the trailing 1 means on.
                form1.checkBox[2].Checked = true;
                Assert.True(arduino.received("A 3 1"));
                // Track control 1 is track 2; 2 means reverse, followed by the power.
                form1.trainControlArray[1].SpeedAndDirection(40, Direction.Reverse);
                Assert.True(arduino.received("T 2 2 40"));

                // With cancelFlush set, the PWM change stays unsent for at least 500 ms, then
                // SPFlush sends it.
                form1.cancelFlush = true;
                form1.numericUpDownsPwm[3].Value = 200;
                Assert.False(arduino.received("P 4 200", 500));
                form1.SPFlush();
                Assert.True(arduino.received("P 4 200"));
            }
        }

        [Fact]
        public void DeviceValuesFillSenseDataAndAnalogInput()
        {
            using (ArduinoStandIn arduino = new ArduinoStandIn())
            using (Form1 form1 = start())
            {
                connect(form1, arduino);
                arduino.send("s 5 1");
                arduino.send("a 3 700");
                // s 5 1 sets sensor 5 at index 4, and a 3 700 sets input 3 at index 2; sensor 4
                // stays off.
                Assert.True(pumpUntil(() => form1.senseData[4] && form1.analogInput[2] == 700));
                Assert.False(form1.senseData[3]);
            }
        }

        [Fact]
        public void NothingIsSentWhileNotConnectedAndThePortIsKept()
        {
            using (ArduinoStandIn arduino = new ArduinoStandIn())
            {
                using (Form1 form1 = start())
                {
                    // Aux 1 is switched on before connecting. Lines arrive in order, so once A 2 1
                    // is seen, an A 1 1 sent on connecting would already be in lines.
                    form1.checkBox[0].Checked = true;
                    connect(form1, arduino);
                    form1.checkBox[1].Checked = true;
                    Assert.True(arduino.received("A 2 1"));
                    Assert.DoesNotContain("A 1 1", arduino.lines);
                }
                // The port name is kept in the ini file and shown again after a restart.
                using (Form1 form1 = start(true))
                    Assert.Equal(arduino.Port, find<ComboBox>(form1, "comboBoxPort").Text);
            }
        }
    }
}
