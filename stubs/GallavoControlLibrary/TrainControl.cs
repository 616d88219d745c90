// Stand-in for the control library's train control: written from what the program calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GallavoControlLibrary
{
    /// <summary>
    /// One track's speed (0-100) and direction (forward, stop, reverse).
    /// </summary>
    public class TrainControl : UserControl
    {
        private readonly Label labelTrack = new Label();
        private readonly TrackBar trackBarSpeed = new TrackBar();
        private readonly RadioButton radioForward = new RadioButton();
        private readonly RadioButton radioStop = new RadioButton();
        private readonly RadioButton radioReverse = new RadioButton();
        private bool setting = false;

        /// <summary>
        /// Raised when the speed or the direction changes, once for a change of both.
        /// </summary>
        public event EventHandler SpeedDirectionChanged;

        public TrainControl(int track)
        {
            Track = track;
            Size = new Size(74, 104);
            BorderStyle = BorderStyle.FixedSingle;
            labelTrack.Text = "Track " + track;
            labelTrack.SetBounds(2, 2, 68, 14);
            trackBarSpeed.Maximum = 100;
            trackBarSpeed.TickFrequency = 10;
            trackBarSpeed.AutoSize = false;
            trackBarSpeed.SetBounds(0, 18, 72, 30);
            radioForward.Text = "Fwd";
            radioStop.Text = "Stop";
            radioReverse.Text = "Rev";
            radioForward.SetBounds(2, 50, 68, 16);
            radioStop.SetBounds(2, 67, 68, 16);
            radioReverse.SetBounds(2, 84, 68, 16);
            radioStop.Checked = true;
            trackBarSpeed.ValueChanged += control_Changed;
            radioForward.CheckedChanged += control_Changed;
            radioStop.CheckedChanged += control_Changed;
            radioReverse.CheckedChanged += control_Changed;
            Controls.AddRange(new Control[] { labelTrack, trackBarSpeed, radioForward, radioStop, radioReverse });
        }

        public int Track { get; private set; }

        /// <summary>
        /// Values outside 0-100 are held at the nearest end.
        /// </summary>
        public int Speed
        {
            get { return trackBarSpeed.Value; }
            set { trackBarSpeed.Value = Math.Max(0, Math.Min(100, value)); }
        }

        public Direction Direction
        {
            get { return radioForward.Checked ? Direction.Forward : radioReverse.Checked ? Direction.Reverse : Direction.Stop; }
            set { (value == Direction.Forward ? radioForward : value == Direction.Reverse ? radioReverse : radioStop).Checked = true; }
        }

        public void SpeedAndDirection(int speed, Direction direction)
        {
            setting = true;
            Speed = speed;
            Direction = direction;
            setting = false;
            SpeedDirectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void control_Changed(object sender, EventArgs e)
        {
            RadioButton radio = sender as RadioButton;
            if (!setting && (radio == null || radio.Checked))
                SpeedDirectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
