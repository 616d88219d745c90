namespace CalroDor
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxAux = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelAux = new System.Windows.Forms.FlowLayoutPanel();
            this.auxButtonOn = new System.Windows.Forms.Button();
            this.auxButtonOff = new System.Windows.Forms.Button();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.checkBoxRuntimeException = new System.Windows.Forms.CheckBox();
            this.groupBoxTrack = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelTrack = new System.Windows.Forms.FlowLayoutPanel();
            this.trackButtonStop = new System.Windows.Forms.Button();
            this.groupBoxPwm = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelPwm = new System.Windows.Forms.FlowLayoutPanel();
            this.pwmButtonOff = new System.Windows.Forms.Button();
            this.comboBoxPort = new System.Windows.Forms.ComboBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonOpenScript = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.timerSerial = new System.Windows.Forms.Timer(this.components);
            this.groupBoxAux.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBoxTrack.SuspendLayout();
            this.groupBoxPwm.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAux
            // 
            this.groupBoxAux.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAux.Controls.Add(this.flowLayoutPanelAux);
            this.groupBoxAux.Controls.Add(this.auxButtonOn);
            this.groupBoxAux.Controls.Add(this.auxButtonOff);
            this.groupBoxAux.Location = new System.Drawing.Point(8, 4);
            this.groupBoxAux.Name = "groupBoxAux";
            this.groupBoxAux.Size = new System.Drawing.Size(1328, 110);
            this.groupBoxAux.TabIndex = 0;
            this.groupBoxAux.TabStop = false;
            this.groupBoxAux.Text = "Aux";
            // 
            // flowLayoutPanelAux
            // 
            this.flowLayoutPanelAux.Location = new System.Drawing.Point(6, 18);
            this.flowLayoutPanelAux.Name = "flowLayoutPanelAux";
            this.flowLayoutPanelAux.Size = new System.Drawing.Size(962, 84);
            this.flowLayoutPanelAux.TabIndex = 0;
            // 
            // auxButtonOn
            // 
            this.auxButtonOn.Location = new System.Drawing.Point(980, 20);
            this.auxButtonOn.Name = "auxButtonOn";
            this.auxButtonOn.Size = new System.Drawing.Size(75, 23);
            this.auxButtonOn.TabIndex = 1;
            this.auxButtonOn.Text = "All On";
            this.auxButtonOn.UseVisualStyleBackColor = true;
            // 
            // auxButtonOff
            // 
            this.auxButtonOff.Location = new System.Drawing.Point(980, 50);
            this.auxButtonOff.Name = "auxButtonOff";
            this.auxButtonOff.Size = new System.Drawing.Size(75, 23);
            this.auxButtonOff.TabIndex = 2;
            this.auxButtonOff.Text = "All Off";
            this.auxButtonOff.UseVisualStyleBackColor = true;
            // 
            // buttonConfig
            // 
            this.buttonConfig.Location = new System.Drawing.Point(8, 120);
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.Size = new System.Drawing.Size(90, 23);
            this.buttonConfig.TabIndex = 1;
            this.buttonConfig.Text = "Config...";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // checkBoxRuntimeException
            // 
            this.checkBoxRuntimeException.AutoSize = true;
            this.checkBoxRuntimeException.Location = new System.Drawing.Point(110, 124);
            this.checkBoxRuntimeException.Name = "checkBoxRuntimeException";
            this.checkBoxRuntimeException.Size = new System.Drawing.Size(125, 17);
            this.checkBoxRuntimeException.TabIndex = 2;
            this.checkBoxRuntimeException.Text = "Runtime exceptions";
            this.checkBoxRuntimeException.UseVisualStyleBackColor = true;
            // 
            // comboBoxPort
            // 
            this.comboBoxPort.Location = new System.Drawing.Point(260, 121);
            this.comboBoxPort.Name = "comboBoxPort";
            this.comboBoxPort.Size = new System.Drawing.Size(140, 21);
            this.comboBoxPort.TabIndex = 5;
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(406, 120);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(80, 23);
            this.buttonConnect.TabIndex = 6;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonOpenScript
            // 
            this.buttonOpenScript.Location = new System.Drawing.Point(500, 120);
            this.buttonOpenScript.Name = "buttonOpenScript";
            this.buttonOpenScript.Size = new System.Drawing.Size(100, 23);
            this.buttonOpenScript.TabIndex = 7;
            this.buttonOpenScript.Text = "Open script...";
            this.buttonOpenScript.UseVisualStyleBackColor = true;
            this.buttonOpenScript.Click += new System.EventHandler(this.buttonOpenScript_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.TabIndex = 8;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "Not connected";
            // 
            // serialPort
            // 
            this.serialPort.BaudRate = 115200;
            // 
            // timerSerial
            // 
            this.timerSerial.Enabled = true;
            this.timerSerial.Interval = 50;
            this.timerSerial.Tick += new System.EventHandler(this.timerSerial_Tick);
            // 
            // groupBoxTrack
            // 
            this.groupBoxTrack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTrack.Controls.Add(this.flowLayoutPanelTrack);
            this.groupBoxTrack.Controls.Add(this.trackButtonStop);
            this.groupBoxTrack.Location = new System.Drawing.Point(8, 148);
            this.groupBoxTrack.Name = "groupBoxTrack";
            this.groupBoxTrack.Size = new System.Drawing.Size(1328, 246);
            this.groupBoxTrack.TabIndex = 3;
            this.groupBoxTrack.TabStop = false;
            this.groupBoxTrack.Text = "Track";
            // 
            // flowLayoutPanelTrack
            // 
            this.flowLayoutPanelTrack.Location = new System.Drawing.Point(6, 18);
            this.flowLayoutPanelTrack.Name = "flowLayoutPanelTrack";
            this.flowLayoutPanelTrack.Size = new System.Drawing.Size(1230, 222);
            this.flowLayoutPanelTrack.TabIndex = 0;
            // 
            // trackButtonStop
            // 
            this.trackButtonStop.Location = new System.Drawing.Point(1244, 20);
            this.trackButtonStop.Name = "trackButtonStop";
            this.trackButtonStop.Size = new System.Drawing.Size(75, 23);
            this.trackButtonStop.TabIndex = 1;
            this.trackButtonStop.Text = "Stop All";
            this.trackButtonStop.UseVisualStyleBackColor = true;
            // 
            // groupBoxPwm
            // 
            this.groupBoxPwm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPwm.Controls.Add(this.flowLayoutPanelPwm);
            this.groupBoxPwm.Controls.Add(this.pwmButtonOff);
            this.groupBoxPwm.Location = new System.Drawing.Point(8, 400);
            this.groupBoxPwm.Name = "groupBoxPwm";
            this.groupBoxPwm.Size = new System.Drawing.Size(1328, 72);
            this.groupBoxPwm.TabIndex = 4;
            this.groupBoxPwm.TabStop = false;
            this.groupBoxPwm.Text = "Pwm";
            // 
            // flowLayoutPanelPwm
            // 
            this.flowLayoutPanelPwm.Location = new System.Drawing.Point(6, 18);
            this.flowLayoutPanelPwm.Name = "flowLayoutPanelPwm";
            this.flowLayoutPanelPwm.Size = new System.Drawing.Size(1230, 48);
            this.flowLayoutPanelPwm.TabIndex = 0;
            // 
            // pwmButtonOff
            // 
            this.pwmButtonOff.Location = new System.Drawing.Point(1244, 20);
            this.pwmButtonOff.Name = "pwmButtonOff";
            this.pwmButtonOff.Size = new System.Drawing.Size(75, 23);
            this.pwmButtonOff.TabIndex = 1;
            this.pwmButtonOff.Text = "All Off";
            this.pwmButtonOff.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.buttonOpenScript);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.comboBoxPort);
            this.Controls.Add(this.groupBoxPwm);
            this.Controls.Add(this.groupBoxTrack);
            this.Controls.Add(this.checkBoxRuntimeException);
            this.Controls.Add(this.buttonConfig);
            this.Controls.Add(this.groupBoxAux);
            this.MinimumSize = new System.Drawing.Size(810, 571);
            this.Name = "Form1";
            this.Size = new System.Drawing.Size(1360, 689);
            this.Text = "CalroDor";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBoxAux.ResumeLayout(false);
            this.groupBoxTrack.ResumeLayout(false);
            this.groupBoxPwm.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxAux;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelAux;
        private System.Windows.Forms.Button auxButtonOn;
        private System.Windows.Forms.Button auxButtonOff;
        private System.Windows.Forms.Button buttonConfig;
        private System.Windows.Forms.CheckBox checkBoxRuntimeException;
        private System.Windows.Forms.GroupBox groupBoxTrack;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTrack;
        private System.Windows.Forms.Button trackButtonStop;
        private System.Windows.Forms.GroupBox groupBoxPwm;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPwm;
        private System.Windows.Forms.Button pwmButtonOff;
        private System.Windows.Forms.ComboBox comboBoxPort;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonOpenScript;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.Timer timerSerial;
    }
}
