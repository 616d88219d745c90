/*
 * Checks that the main window's size and the number of visible track, PWM and aux controls follow
 * the settings window. It also checks that these settings come back after a restart, when
 * start(true) keeps the saved ini file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalroDor;
using static CalroDor.Tests.Helpers;
using Xunit;

namespace CalroDor.Tests
{
    public class ConfigTests
    {
        /// <summary>
        /// Control arrays are counted after start has shown the form, so a hidden entry is one the
        /// settings turned off.
        /// </summary>
        static int visible(Control[] controls)
        {
            return controls.Count(c => c.Visible);
        }

        [Fact]
        public void StartShowsEveryControl()
        {
            using (Form1 form1 = start())
            {
                // A fresh start with no ini file is expected to show all 32 track controls, 24 PWM
                // groups and 96 aux check boxes.
                Assert.Equal(32, visible(form1.trainControlArray));
                Assert.Equal(24, visible(form1.pwmGroupBoxArr));
                Assert.Equal(96, visible(form1.checkBox));
                Assert.Equal(new System.Drawing.Size(1360, 689), form1.Size);
            }
        }

        [Fact]
        public void CountsShowHideAndLastAcrossARestart()
        {
            using (Form1 form1 = start())
            using (FormConfig config = new FormConfig(form1))
            {
                config.Show();
                find<NumericUpDown>(config, "numericUpDownTrainControl").Value = 5;
                find<NumericUpDown>(config, "numericUpDownPwm").Value = 3;
                find<NumericUpDown>(config, "numericUpDownAux").Value = 10;
                // The new counts take effect at once, while the settings window is still open.
                Assert.Equal(5, visible(form1.trainControlArray));
                Assert.Equal(3, visible(form1.numericUpDownsPwm));
                Assert.Equal(10, visible(form1.checkBox));
            }
            using (Form1 form1 = start(true))
            {
                // Index 4 is the fifth track control, the last one shown; index 5 is the first one
                // hidden.
                Assert.True(form1.trainControlArray[4].Visible);
                Assert.False(form1.trainControlArray[5].Visible);
                Assert.Equal(3, visible(form1.pwmGroupBoxArr));
                Assert.Equal(10, visible(form1.checkBox));
            }
        }

        [Fact]
        public void ShrinkLastsAcrossARestartAndUnshrinkRestoresTheCounts()
        {
            using (Form1 form1 = start())
            using (FormConfig config = new FormConfig(form1))
            {
                config.Show();
                find<NumericUpDown>(config, "numericUpDownTrainControl").Value = 7;
                find<CheckBox>(config, "checkBoxResize").Checked = true;
                // Shrinking sets the height to 371 and hides every track control, even with seven
                // asked for.
                Assert.Equal(371, form1.Height);
                Assert.Equal(0, visible(form1.trainControlArray));
                Assert.False(form1.ButtonTrackLabelsEnabled);
            }
            using (Form1 form1 = start(true))
            using (FormConfig config = new FormConfig(form1))
            {
                // The shrunk state comes back from the ini file; the aux count was never changed,
                // so all 96 check boxes stay visible.
                Assert.Equal(371, form1.Height);
                Assert.Equal(0, visible(form1.trainControlArray));
                Assert.Equal(96, visible(form1.checkBox));

                config.Show();
                // Unshrinking brings back the seven track controls set before the restart, so the
                // count is kept apart from the shrunk state.
                find<CheckBox>(config, "checkBoxResize").Checked = false;
                Assert.Equal(689, form1.Height);
                Assert.Equal(7, visible(form1.trainControlArray));
                Assert.Equal(24, visible(form1.pwmGroupBoxArr));
                Assert.True(form1.ButtonPwmLabelEnabled);
            }
        }
    }
}
