namespace CalroDor
{
	partial class FormConfig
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
			this.checkBoxResize = new System.Windows.Forms.CheckBox();
			this.numericUpDownTrainControl = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownPwm = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownAux = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrainControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPwm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAux)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxResize
			// 
			this.checkBoxResize.AutoSize = true;
			this.checkBoxResize.Location = new System.Drawing.Point(36, 162);
			this.checkBoxResize.Name = "checkBoxResize";
			this.checkBoxResize.Size = new System.Drawing.Size(195, 17);
			this.checkBoxResize.TabIndex = 0;
			this.checkBoxResize.Text = "Shrink Main Form (Keep Aux visible)";
			this.checkBoxResize.UseVisualStyleBackColor = true;
			this.checkBoxResize.CheckedChanged += new System.EventHandler(this.checkBoxResize_CheckedChanged);
			// 
			// numericUpDownTrainControl
			// 
			this.numericUpDownTrainControl.Location = new System.Drawing.Point(36, 36);
			this.numericUpDownTrainControl.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
			this.numericUpDownTrainControl.Name = "numericUpDownTrainControl";
			this.numericUpDownTrainControl.Size = new System.Drawing.Size(59, 20);
			this.numericUpDownTrainControl.TabIndex = 1;
			this.numericUpDownTrainControl.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
			this.numericUpDownTrainControl.ValueChanged += new System.EventHandler(this.numericUpDownTrainControl_ValueChanged);
			// 
			// numericUpDownPwm
			// 
			this.numericUpDownPwm.Location = new System.Drawing.Point(36, 74);
			this.numericUpDownPwm.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.numericUpDownPwm.Name = "numericUpDownPwm";
			this.numericUpDownPwm.Size = new System.Drawing.Size(59, 20);
			this.numericUpDownPwm.TabIndex = 2;
			this.numericUpDownPwm.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.numericUpDownPwm.ValueChanged += new System.EventHandler(this.numericUpDownPwm_ValueChanged);
			// 
			// numericUpDownAux
			// 
			this.numericUpDownAux.Location = new System.Drawing.Point(36, 117);
			this.numericUpDownAux.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
			this.numericUpDownAux.Name = "numericUpDownAux";
			this.numericUpDownAux.Size = new System.Drawing.Size(59, 20);
			this.numericUpDownAux.TabIndex = 3;
			this.numericUpDownAux.Value = new decimal(new int[] {
            96,
            0,
            0,
            0});
			this.numericUpDownAux.ValueChanged += new System.EventHandler(this.numericUpDownAux_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(101, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Train Controls";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(101, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Pwm Controls";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(101, 119);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Aux Controls";
			// 
			// FormConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(266, 208);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDownAux);
			this.Controls.Add(this.numericUpDownPwm);
			this.Controls.Add(this.numericUpDownTrainControl);
			this.Controls.Add(this.checkBoxResize);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(282, 247);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(282, 247);
			this.Name = "FormConfig";
			this.Text = "Config";
			this.Load += new System.EventHandler(this.FormConfig_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTrainControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPwm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAux)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.CheckBox checkBoxResize;
		private System.Windows.Forms.NumericUpDown numericUpDownTrainControl;
		private System.Windows.Forms.NumericUpDown numericUpDownPwm;
		private System.Windows.Forms.NumericUpDown numericUpDownAux;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
	}
}
