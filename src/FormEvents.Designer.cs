using System;
using System.IO;
using System.Windows.Forms;

namespace CalroDor
{
    partial class FormEvents
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEvents));
            this.buttonRun = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonAllStop = new System.Windows.Forms.Button();
            this.buttonRunSelectedToEnd = new System.Windows.Forms.Button();
            this.buttonSelection = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.textBoxTimeOffset = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxAi1 = new System.Windows.Forms.TextBox();
            this.textBoxAi2 = new System.Windows.Forms.TextBox();
            this.textBoxAi3 = new System.Windows.Forms.TextBox();
            this.textBoxAi4 = new System.Windows.Forms.TextBox();
            this.textBoxAi8 = new System.Windows.Forms.TextBox();
            this.textBoxAi7 = new System.Windows.Forms.TextBox();
            this.textBoxAi6 = new System.Windows.Forms.TextBox();
            this.textBoxAi5 = new System.Windows.Forms.TextBox();
            this.textBoxAi12 = new System.Windows.Forms.TextBox();
            this.textBoxAi11 = new System.Windows.Forms.TextBox();
            this.textBoxAi10 = new System.Windows.Forms.TextBox();
            this.textBoxAi9 = new System.Windows.Forms.TextBox();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.textBoxAi15 = new System.Windows.Forms.TextBox();
            this.textBoxAi14 = new System.Windows.Forms.TextBox();
            this.textBoxAi13 = new System.Windows.Forms.TextBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.checkBoxColor = new System.Windows.Forms.CheckBox();
            this.textBoxAi16 = new System.Windows.Forms.TextBox();
            this.checkBoxBitsRtoL = new System.Windows.Forms.CheckBox();
            this.checkBoxBytesRtoL = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxTrackState = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.textBoxAuxState = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.textBoxPwmState = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.textBoxIgnore = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.textBoxSensor = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.textBoxCallback = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.textBoxCallbackTriggered = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.textBoxCallbackIf = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.textBoxCallbackIfTriggered = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.textBoxCallbackIfNot = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.textBoxCallbackIfNotTriggered = new GallavoControlLibrary.CustControlTbRainbow(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonExceptionList = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonRun
            // 
            this.buttonRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRun.Location = new System.Drawing.Point(25, 618);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(75, 23);
            this.buttonRun.TabIndex = 1;
            this.buttonRun.Text = "Run";
            this.buttonRun.UseVisualStyleBackColor = true;
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(776, 321);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // buttonStop
            // 
            this.buttonStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStop.Location = new System.Drawing.Point(572, 618);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(75, 23);
            this.buttonStop.TabIndex = 3;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonAllStop
            // 
            this.buttonAllStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAllStop.Location = new System.Drawing.Point(653, 618);
            this.buttonAllStop.Name = "buttonAllStop";
            this.buttonAllStop.Size = new System.Drawing.Size(75, 23);
            this.buttonAllStop.TabIndex = 4;
            this.buttonAllStop.Text = "All Stop/Off";
            this.buttonAllStop.UseVisualStyleBackColor = true;
            this.buttonAllStop.Click += new System.EventHandler(this.buttonAllStop_Click);
            // 
            // buttonRunSelectedToEnd
            // 
            this.buttonRunSelectedToEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRunSelectedToEnd.Location = new System.Drawing.Point(117, 618);
            this.buttonRunSelectedToEnd.Name = "buttonRunSelectedToEnd";
            this.buttonRunSelectedToEnd.Size = new System.Drawing.Size(122, 23);
            this.buttonRunSelectedToEnd.TabIndex = 5;
            this.buttonRunSelectedToEnd.Text = "Run Selected to End";
            this.buttonRunSelectedToEnd.UseVisualStyleBackColor = true;
            this.buttonRunSelectedToEnd.Visible = false;
            this.buttonRunSelectedToEnd.Click += new System.EventHandler(this.buttonRunSelectedToEnd_Click);
            // 
            // buttonSelection
            // 
            this.buttonSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSelection.Location = new System.Drawing.Point(245, 617);
            this.buttonSelection.Name = "buttonSelection";
            this.buttonSelection.Size = new System.Drawing.Size(100, 23);
            this.buttonSelection.TabIndex = 6;
            this.buttonSelection.Text = "Run Selection";
            this.buttonSelection.UseVisualStyleBackColor = true;
            this.buttonSelection.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // textBoxTimeOffset
            // 
            this.textBoxTimeOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxTimeOffset.Location = new System.Drawing.Point(443, 619);
            this.textBoxTimeOffset.Name = "textBoxTimeOffset";
            this.textBoxTimeOffset.ReadOnly = true;
            this.textBoxTimeOffset.Size = new System.Drawing.Size(123, 20);
            this.textBoxTimeOffset.TabIndex = 7;
            this.textBoxTimeOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 425);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Ignore";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 443);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Sensor";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 471);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Callback";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 491);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Callback triggered";
            // 
            // buttonContinue
            // 
            this.buttonContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonContinue.Location = new System.Drawing.Point(351, 617);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Size = new System.Drawing.Size(100, 23);
            this.buttonContinue.TabIndex = 18;
            this.buttonContinue.Text = "Continue";
            this.buttonContinue.UseVisualStyleBackColor = true;
            this.buttonContinue.Visible = false;
            this.buttonContinue.Click += new System.EventHandler(this.buttonContinue_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 351);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Track state";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 387);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 13);
            this.label6.TabIndex = 22;
            this.label6.Text = "Aux state";
            // 
            // textBoxAi1
            // 
            this.textBoxAi1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi1.Location = new System.Drawing.Point(583, 649);
            this.textBoxAi1.Name = "textBoxAi1";
            this.textBoxAi1.ReadOnly = true;
            this.textBoxAi1.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi1.TabIndex = 24;
            this.textBoxAi1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi2
            // 
            this.textBoxAi2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi2.Location = new System.Drawing.Point(545, 649);
            this.textBoxAi2.Name = "textBoxAi2";
            this.textBoxAi2.ReadOnly = true;
            this.textBoxAi2.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi2.TabIndex = 25;
            this.textBoxAi2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi3
            // 
            this.textBoxAi3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi3.Location = new System.Drawing.Point(507, 649);
            this.textBoxAi3.Name = "textBoxAi3";
            this.textBoxAi3.ReadOnly = true;
            this.textBoxAi3.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi3.TabIndex = 26;
            this.textBoxAi3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi4
            // 
            this.textBoxAi4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi4.Location = new System.Drawing.Point(469, 649);
            this.textBoxAi4.Name = "textBoxAi4";
            this.textBoxAi4.ReadOnly = true;
            this.textBoxAi4.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi4.TabIndex = 27;
            this.textBoxAi4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi8
            // 
            this.textBoxAi8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi8.Location = new System.Drawing.Point(317, 649);
            this.textBoxAi8.Name = "textBoxAi8";
            this.textBoxAi8.ReadOnly = true;
            this.textBoxAi8.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi8.TabIndex = 32;
            this.textBoxAi8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi7
            // 
            this.textBoxAi7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi7.Location = new System.Drawing.Point(355, 649);
            this.textBoxAi7.Name = "textBoxAi7";
            this.textBoxAi7.ReadOnly = true;
            this.textBoxAi7.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi7.TabIndex = 31;
            this.textBoxAi7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi6
            // 
            this.textBoxAi6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi6.Location = new System.Drawing.Point(393, 649);
            this.textBoxAi6.Name = "textBoxAi6";
            this.textBoxAi6.ReadOnly = true;
            this.textBoxAi6.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi6.TabIndex = 30;
            this.textBoxAi6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi5
            // 
            this.textBoxAi5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi5.Location = new System.Drawing.Point(431, 649);
            this.textBoxAi5.Name = "textBoxAi5";
            this.textBoxAi5.ReadOnly = true;
            this.textBoxAi5.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi5.TabIndex = 29;
            this.textBoxAi5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi12
            // 
            this.textBoxAi12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi12.Location = new System.Drawing.Point(165, 649);
            this.textBoxAi12.Name = "textBoxAi12";
            this.textBoxAi12.ReadOnly = true;
            this.textBoxAi12.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi12.TabIndex = 36;
            this.textBoxAi12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi11
            // 
            this.textBoxAi11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi11.Location = new System.Drawing.Point(203, 649);
            this.textBoxAi11.Name = "textBoxAi11";
            this.textBoxAi11.ReadOnly = true;
            this.textBoxAi11.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi11.TabIndex = 35;
            this.textBoxAi11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi10
            // 
            this.textBoxAi10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi10.Location = new System.Drawing.Point(241, 649);
            this.textBoxAi10.Name = "textBoxAi10";
            this.textBoxAi10.ReadOnly = true;
            this.textBoxAi10.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi10.TabIndex = 34;
            this.textBoxAi10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi9
            // 
            this.textBoxAi9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi9.Location = new System.Drawing.Point(279, 649);
            this.textBoxAi9.Name = "textBoxAi9";
            this.textBoxAi9.ReadOnly = true;
            this.textBoxAi9.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi9.TabIndex = 33;
            this.textBoxAi9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox13
            // 
            this.textBox13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox13.Location = new System.Drawing.Point(621, 649);
            this.textBox13.Name = "textBox13";
            this.textBox13.ReadOnly = true;
            this.textBox13.Size = new System.Drawing.Size(39, 20);
            this.textBox13.TabIndex = 40;
            this.textBox13.Text = "Analog";
            this.textBox13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi15
            // 
            this.textBoxAi15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi15.Location = new System.Drawing.Point(51, 649);
            this.textBoxAi15.Name = "textBoxAi15";
            this.textBoxAi15.ReadOnly = true;
            this.textBoxAi15.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi15.TabIndex = 39;
            this.textBoxAi15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi14
            // 
            this.textBoxAi14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi14.Location = new System.Drawing.Point(89, 649);
            this.textBoxAi14.Name = "textBoxAi14";
            this.textBoxAi14.ReadOnly = true;
            this.textBoxAi14.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi14.TabIndex = 38;
            this.textBoxAi14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAi13
            // 
            this.textBoxAi13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi13.Location = new System.Drawing.Point(127, 649);
            this.textBoxAi13.Name = "textBoxAi13";
            this.textBoxAi13.ReadOnly = true;
            this.textBoxAi13.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi13.TabIndex = 37;
            this.textBoxAi13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // checkBoxColor
            // 
            this.checkBoxColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxColor.AutoSize = true;
            this.checkBoxColor.Checked = true;
            this.checkBoxColor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxColor.Location = new System.Drawing.Point(666, 651);
            this.checkBoxColor.Name = "checkBoxColor";
            this.checkBoxColor.Size = new System.Drawing.Size(50, 17);
            this.checkBoxColor.TabIndex = 43;
            this.checkBoxColor.Text = "Color";
            this.checkBoxColor.UseVisualStyleBackColor = true;
            this.checkBoxColor.CheckedChanged += new System.EventHandler(this.checkBoxColor_CheckedChanged);
            // 
            // textBoxAi16
            // 
            this.textBoxAi16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAi16.Location = new System.Drawing.Point(13, 649);
            this.textBoxAi16.Name = "textBoxAi16";
            this.textBoxAi16.ReadOnly = true;
            this.textBoxAi16.Size = new System.Drawing.Size(39, 20);
            this.textBoxAi16.TabIndex = 44;
            this.textBoxAi16.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkBoxBitsRtoL
            // 
            this.checkBoxBitsRtoL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxBitsRtoL.AutoSize = true;
            this.checkBoxBitsRtoL.Checked = true;
            this.checkBoxBitsRtoL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBitsRtoL.Location = new System.Drawing.Point(734, 622);
            this.checkBoxBitsRtoL.Name = "checkBoxBitsRtoL";
            this.checkBoxBitsRtoL.Size = new System.Drawing.Size(60, 17);
            this.checkBoxBitsRtoL.TabIndex = 45;
            this.checkBoxBitsRtoL.Text = "RtoLbit";
            this.checkBoxBitsRtoL.UseVisualStyleBackColor = true;
            this.checkBoxBitsRtoL.CheckedChanged += new System.EventHandler(this.checkBoxBitsRtoL_CheckedChanged);
            // 
            // checkBoxBytesRtoL
            // 
            this.checkBoxBytesRtoL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxBytesRtoL.AutoSize = true;
            this.checkBoxBytesRtoL.Location = new System.Drawing.Point(734, 649);
            this.checkBoxBytesRtoL.Name = "checkBoxBytesRtoL";
            this.checkBoxBytesRtoL.Size = new System.Drawing.Size(63, 17);
            this.checkBoxBytesRtoL.TabIndex = 46;
            this.checkBoxBytesRtoL.Text = "RtoLbyt";
            this.checkBoxBytesRtoL.UseVisualStyleBackColor = true;
            this.checkBoxBytesRtoL.CheckedChanged += new System.EventHandler(this.checkBoxBytesRtoL_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 369);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 48;
            this.label7.Text = "Pwm state";
            // 
            // textBoxTrackState
            // 
            this.textBoxTrackState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxTrackState.DigitColor = true;
            this.textBoxTrackState.Location = new System.Drawing.Point(81, 348);
            this.textBoxTrackState.Name = "textBoxTrackState";
            this.textBoxTrackState.PBitOrByte = GallavoControlLibrary.BitOrByte.Bit;
            this.textBoxTrackState.ReadOnly = true;
            this.textBoxTrackState.RtoL = true;
            this.textBoxTrackState.RtoLbyte = false;
            this.textBoxTrackState.Size = new System.Drawing.Size(354, 20);
            this.textBoxTrackState.TabIndex = 50;
            this.textBoxTrackState.Text = "00000000000000000000000000000000";
            this.textBoxTrackState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxAuxState
            // 
            this.textBoxAuxState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxAuxState.DigitColor = true;
            this.textBoxAuxState.Location = new System.Drawing.Point(65, 386);
            this.textBoxAuxState.Name = "textBoxAuxState";
            this.textBoxAuxState.PBitOrByte = GallavoControlLibrary.BitOrByte.Bit;
            this.textBoxAuxState.ReadOnly = true;
            this.textBoxAuxState.RtoL = true;
            this.textBoxAuxState.RtoLbyte = false;
            this.textBoxAuxState.Size = new System.Drawing.Size(699, 20);
            this.textBoxAuxState.TabIndex = 51;
            this.textBoxAuxState.Text = "00000000000000000000000000000000";
            this.textBoxAuxState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxPwmState
            // 
            this.textBoxPwmState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxPwmState.DigitColor = true;
            this.textBoxPwmState.Location = new System.Drawing.Point(81, 367);
            this.textBoxPwmState.Name = "textBoxPwmState";
            this.textBoxPwmState.PBitOrByte = GallavoControlLibrary.BitOrByte.Byte;
            this.textBoxPwmState.ReadOnly = true;
            this.textBoxPwmState.RtoL = true;
            this.textBoxPwmState.RtoLbyte = false;
            this.textBoxPwmState.Size = new System.Drawing.Size(408, 20);
            this.textBoxPwmState.TabIndex = 52;
            this.textBoxPwmState.Text = "00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00";
            this.textBoxPwmState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxIgnore
            // 
            this.textBoxIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxIgnore.DigitColor = true;
            this.textBoxIgnore.Location = new System.Drawing.Point(65, 422);
            this.textBoxIgnore.Name = "textBoxIgnore";
            this.textBoxIgnore.PBitOrByte = GallavoControlLibrary.BitOrByte.Bit;
            this.textBoxIgnore.ReadOnly = true;
            this.textBoxIgnore.RtoL = true;
            this.textBoxIgnore.RtoLbyte = false;
            this.textBoxIgnore.Size = new System.Drawing.Size(699, 20);
            this.textBoxIgnore.TabIndex = 53;
            this.textBoxIgnore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxSensor
            // 
            this.textBoxSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxSensor.DigitColor = true;
            this.textBoxSensor.Location = new System.Drawing.Point(65, 441);
            this.textBoxSensor.Name = "textBoxSensor";
            this.textBoxSensor.PBitOrByte = GallavoControlLibrary.BitOrByte.Bit;
            this.textBoxSensor.ReadOnly = true;
            this.textBoxSensor.RtoL = true;
            this.textBoxSensor.RtoLbyte = false;
            this.textBoxSensor.Size = new System.Drawing.Size(699, 20);
            this.textBoxSensor.TabIndex = 54;
            this.textBoxSensor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxCallback
            // 
            this.textBoxCallback.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxCallback.DigitColor = true;
            this.textBoxCallback.Location = new System.Drawing.Point(127, 468);
            this.textBoxCallback.Name = "textBoxCallback";
            this.textBoxCallback.PBitOrByte = GallavoControlLibrary.BitOrByte.Bit;
            this.textBoxCallback.ReadOnly = true;
            this.textBoxCallback.RtoL = true;
            this.textBoxCallback.RtoLbyte = false;
            this.textBoxCallback.Size = new System.Drawing.Size(637, 20);
            this.textBoxCallback.TabIndex = 55;
            this.textBoxCallback.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxCallbackTriggered
            // 
            this.textBoxCallbackTriggered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxCallbackTriggered.DigitColor = true;
            this.textBoxCallbackTriggered.Location = new System.Drawing.Point(127, 487);
            this.textBoxCallbackTriggered.Name = "textBoxCallbackTriggered";
            this.textBoxCallbackTriggered.PBitOrByte = GallavoControlLibrary.BitOrByte.Bit;
            this.textBoxCallbackTriggered.ReadOnly = true;
            this.textBoxCallbackTriggered.RtoL = true;
            this.textBoxCallbackTriggered.RtoLbyte = false;
            this.textBoxCallbackTriggered.Size = new System.Drawing.Size(637, 20);
            this.textBoxCallbackTriggered.TabIndex = 56;
            this.textBoxCallbackTriggered.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxCallbackIf
            // 
            this.textBoxCallbackIf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxCallbackIf.DigitColor = true;
            this.textBoxCallbackIf.Location = new System.Drawing.Point(127, 513);
            this.textBoxCallbackIf.Name = "textBoxCallbackIf";
            this.textBoxCallbackIf.PBitOrByte = GallavoControlLibrary.BitOrByte.Bit;
            this.textBoxCallbackIf.ReadOnly = true;
            this.textBoxCallbackIf.RtoL = true;
            this.textBoxCallbackIf.RtoLbyte = false;
            this.textBoxCallbackIf.Size = new System.Drawing.Size(637, 20);
            this.textBoxCallbackIf.TabIndex = 57;
            this.textBoxCallbackIf.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxCallbackIfTriggered
            // 
            this.textBoxCallbackIfTriggered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxCallbackIfTriggered.DigitColor = true;
            this.textBoxCallbackIfTriggered.Location = new System.Drawing.Point(127, 532);
            this.textBoxCallbackIfTriggered.Name = "textBoxCallbackIfTriggered";
            this.textBoxCallbackIfTriggered.PBitOrByte = GallavoControlLibrary.BitOrByte.Bit;
            this.textBoxCallbackIfTriggered.ReadOnly = true;
            this.textBoxCallbackIfTriggered.RtoL = true;
            this.textBoxCallbackIfTriggered.RtoLbyte = false;
            this.textBoxCallbackIfTriggered.Size = new System.Drawing.Size(637, 20);
            this.textBoxCallbackIfTriggered.TabIndex = 58;
            this.textBoxCallbackIfTriggered.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxCallbackIfNot
            // 
            this.textBoxCallbackIfNot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxCallbackIfNot.DigitColor = true;
            this.textBoxCallbackIfNot.Location = new System.Drawing.Point(127, 558);
            this.textBoxCallbackIfNot.Name = "textBoxCallbackIfNot";
            this.textBoxCallbackIfNot.PBitOrByte = GallavoControlLibrary.BitOrByte.Bit;
            this.textBoxCallbackIfNot.ReadOnly = true;
            this.textBoxCallbackIfNot.RtoL = true;
            this.textBoxCallbackIfNot.RtoLbyte = false;
            this.textBoxCallbackIfNot.Size = new System.Drawing.Size(637, 20);
            this.textBoxCallbackIfNot.TabIndex = 59;
            this.textBoxCallbackIfNot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxCallbackIfNotTriggered
            // 
            this.textBoxCallbackIfNotTriggered.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxCallbackIfNotTriggered.DigitColor = true;
            this.textBoxCallbackIfNotTriggered.Location = new System.Drawing.Point(127, 577);
            this.textBoxCallbackIfNotTriggered.Name = "textBoxCallbackIfNotTriggered";
            this.textBoxCallbackIfNotTriggered.PBitOrByte = GallavoControlLibrary.BitOrByte.Bit;
            this.textBoxCallbackIfNotTriggered.ReadOnly = true;
            this.textBoxCallbackIfNotTriggered.RtoL = true;
            this.textBoxCallbackIfNotTriggered.RtoLbyte = false;
            this.textBoxCallbackIfNotTriggered.Size = new System.Drawing.Size(637, 20);
            this.textBoxCallbackIfNotTriggered.TabIndex = 60;
            this.textBoxCallbackIfNotTriggered.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 536);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 13);
            this.label8.TabIndex = 62;
            this.label8.Text = "CallbackIf triggered";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 516);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 13);
            this.label9.TabIndex = 61;
            this.label9.Text = "CallbackIf";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 581);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(115, 13);
            this.label10.TabIndex = 64;
            this.label10.Text = "CallbackIfNot triggered";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 561);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 13);
            this.label11.TabIndex = 63;
            this.label11.Text = "CallbackIfNot";
            // 
            // buttonExceptionList
            // 
            this.buttonExceptionList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonExceptionList.Location = new System.Drawing.Point(633, 354);
            this.buttonExceptionList.Name = "buttonExceptionList";
            this.buttonExceptionList.Size = new System.Drawing.Size(95, 23);
            this.buttonExceptionList.TabIndex = 65;
            this.buttonExceptionList.Text = "Exception list";
            this.buttonExceptionList.UseVisualStyleBackColor = true;
            this.buttonExceptionList.Click += new System.EventHandler(this.buttonExceptionList_Click);
            // 
            // FormEvents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 678);
            this.Controls.Add(this.buttonExceptionList);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBoxCallbackIfNotTriggered);
            this.Controls.Add(this.textBoxCallbackIfNot);
            this.Controls.Add(this.textBoxCallbackIfTriggered);
            this.Controls.Add(this.textBoxCallbackIf);
            this.Controls.Add(this.textBoxCallbackTriggered);
            this.Controls.Add(this.textBoxCallback);
            this.Controls.Add(this.textBoxSensor);
            this.Controls.Add(this.textBoxIgnore);
            this.Controls.Add(this.textBoxPwmState);
            this.Controls.Add(this.textBoxAuxState);
            this.Controls.Add(this.textBoxTrackState);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.checkBoxBytesRtoL);
            this.Controls.Add(this.checkBoxBitsRtoL);
            this.Controls.Add(this.textBoxAi16);
            this.Controls.Add(this.checkBoxColor);
            this.Controls.Add(this.textBox13);
            this.Controls.Add(this.textBoxAi15);
            this.Controls.Add(this.textBoxAi14);
            this.Controls.Add(this.textBoxAi13);
            this.Controls.Add(this.textBoxAi12);
            this.Controls.Add(this.textBoxAi11);
            this.Controls.Add(this.textBoxAi10);
            this.Controls.Add(this.textBoxAi9);
            this.Controls.Add(this.textBoxAi8);
            this.Controls.Add(this.textBoxAi7);
            this.Controls.Add(this.textBoxAi6);
            this.Controls.Add(this.textBoxAi5);
            this.Controls.Add(this.textBoxAi4);
            this.Controls.Add(this.textBoxAi3);
            this.Controls.Add(this.textBoxAi2);
            this.Controls.Add(this.textBoxAi1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxTimeOffset);
            this.Controls.Add(this.buttonSelection);
            this.Controls.Add(this.buttonRunSelectedToEnd);
            this.Controls.Add(this.buttonAllStop);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.buttonRun);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(816, 489);
            this.Name = "FormEvents";
            this.Text = "Timed Railway Events - HertfordCode Interpreter";
            this.Load += new System.EventHandler(this.FormEvents_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormEvents_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonRun;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonAllStop;
        private System.Windows.Forms.Button buttonRunSelectedToEnd;
        private System.Windows.Forms.Button buttonSelection;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox textBoxTimeOffset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonContinue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxAi1;
        private System.Windows.Forms.TextBox textBoxAi2;
        private System.Windows.Forms.TextBox textBoxAi3;
        private System.Windows.Forms.TextBox textBoxAi4;
        private System.Windows.Forms.TextBox textBoxAi8;
        private System.Windows.Forms.TextBox textBoxAi7;
        private System.Windows.Forms.TextBox textBoxAi6;
        private System.Windows.Forms.TextBox textBoxAi5;
        private System.Windows.Forms.TextBox textBoxAi12;
        private System.Windows.Forms.TextBox textBoxAi11;
        private System.Windows.Forms.TextBox textBoxAi10;
        private System.Windows.Forms.TextBox textBoxAi9;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBoxAi15;
        private System.Windows.Forms.TextBox textBoxAi14;
        private System.Windows.Forms.TextBox textBoxAi13;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.CheckBox checkBoxColor;
        private System.Windows.Forms.TextBox textBoxAi16;
        private System.Windows.Forms.CheckBox checkBoxBitsRtoL;
        private System.Windows.Forms.CheckBox checkBoxBytesRtoL;
        private System.Windows.Forms.Label label7;
        private GallavoControlLibrary.CustControlTbRainbow textBoxTrackState;
        private GallavoControlLibrary.CustControlTbRainbow textBoxAuxState;
        private GallavoControlLibrary.CustControlTbRainbow textBoxPwmState;
        private GallavoControlLibrary.CustControlTbRainbow textBoxIgnore;
        private GallavoControlLibrary.CustControlTbRainbow textBoxSensor;
        private GallavoControlLibrary.CustControlTbRainbow textBoxCallback;
        private GallavoControlLibrary.CustControlTbRainbow textBoxCallbackTriggered;
        private GallavoControlLibrary.CustControlTbRainbow textBoxCallbackIf;
        private GallavoControlLibrary.CustControlTbRainbow textBoxCallbackIfTriggered;
        private GallavoControlLibrary.CustControlTbRainbow textBoxCallbackIfNot;
        private GallavoControlLibrary.CustControlTbRainbow textBoxCallbackIfNotTriggered;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button buttonExceptionList;

        private const string alphanumeric = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
           
        }

        private int counter = 0;
        
        private  bool[] callbackexp
        {
            get
            {
               bool[] l = new bool[96];
                for (int i = 0; i < 96; i++)
                {
                    l[i] = form1.cbcount[i] == 0;
                }
                return l;
            }
        }

        private bool[] callbackifexp
        {
            get
            {
                bool[] l = new bool[96];
                for (int i = 0; i < 96; i++)
                {
                    l[i] = form1.cbifcount[i] == 0;
                }
                return l;
            }
        }
        private bool[] callbackifnotexp
        {
            get
            {
                bool[] l = new bool[96];
                for (int i = 0; i < 96; i++)
                {
                    l[i] = form1.cbifnotcount[i] == 0;
                }
                return l;
            }
        }
        ineStack inestack = new ineStack();
        ineStack inecbstack = new ineStack();
        DateTime[] lastCall = new DateTime[96];
        DateTime[] lastCallIf = new DateTime[96];
        DateTime[] lastCallIfnot = new DateTime[96];
        TextBox[] textBoxAi = new TextBox[16];
        System.Drawing.Color origcolor;

        FormDuinoMessages formDuinoMessages = null;
        private void setDigitColor(bool value)
        {
            textBoxCallbackIf.DigitColor = value;
            textBoxCallbackIfTriggered.DigitColor = value;
            textBoxTrackState.DigitColor = value;
            textBoxAuxState.DigitColor = value;
            textBoxCallbackIfNot.DigitColor = value;
            textBoxCallbackIfNotTriggered.DigitColor = value;
            textBoxCallback.DigitColor = value;
            textBoxCallbackTriggered.DigitColor = value;
            textBoxIgnore.DigitColor = value;
            textBoxSensor.DigitColor = value;

            if (checkBoxBytesRtoL.Checked)
            {
                for (int i = 0; i < textBoxAi.Length; i++)
                {
                    textBoxAi[i].BackColor = value ? digitcolors.digcol[i%8] : origcolor;
                }
            }
            else
            {
                int l = textBoxAi.Length - 1;
                for (int i = 0; i < textBoxAi.Length; i++)
                {
                    textBoxAi[i].BackColor = value ? digitcolors.digcol[(l-i)%8] : origcolor;
                }
            }
        }

        public bool getTimer1Enabled()
        {
            return timer1.Enabled;
        }

        StreamWriter swex = null;
        string exceptionListFile;

        private bool firstcommandcase = false;
        private bool timernotfinished = false;
        string timeSequenceFileLog;
        StreamWriter sw;
        string doOneCallbackOutput = "";

        DateTime tscallbackpersecond = DateTime.MinValue;

        TimeSpan tslast = TimeSpan.MinValue;

        bool[] cbignore = new bool[96];
        bool[] cbifignore = new bool[96];
        bool[] cbifnotignore = new bool[96];

        bool[] cbtriggered = new bool[96];
        bool[] cbiftriggered = new bool[96];
        bool[] cbifnottriggered = new bool[96];
    }
}
