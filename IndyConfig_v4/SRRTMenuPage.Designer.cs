namespace IndyConfig_v4
{
    partial class SRRTMenuPage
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.chUse = new System.Windows.Forms.CheckBox();
            this.lbSensor = new System.Windows.Forms.Label();
            this.cbSensor = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // chUse
            // 
            this.chUse.AutoSize = true;
            this.chUse.Location = new System.Drawing.Point(6, 8);
            this.chUse.Name = "chUse";
            this.chUse.Size = new System.Drawing.Size(80, 17);
            this.chUse.TabIndex = 0;
            this.chUse.UseVisualStyleBackColor = true;
            this.chUse.CheckedChanged += new System.EventHandler(this.chUse_CheckedChanged);
            // 
            // lbSensor
            // 
            this.lbSensor.AutoSize = true;
            this.lbSensor.Location = new System.Drawing.Point(3, 38);
            this.lbSensor.Name = "lbSensor";
            this.lbSensor.Size = new System.Drawing.Size(70, 13);
            this.lbSensor.TabIndex = 1;
            // 
            // cbSensor
            // 
            this.cbSensor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSensor.FormattingEnabled = true;
            this.cbSensor.Location = new System.Drawing.Point(130, 35);
            this.cbSensor.Name = "cbSensor";
            this.cbSensor.Size = new System.Drawing.Size(200, 21);
            this.cbSensor.TabIndex = 2;
            this.cbSensor.SelectedIndexChanged += new System.EventHandler(this.cbSensor_SelectedIndexChanged);
            // 
            // SRRTMenuPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbSensor);
            this.Controls.Add(this.lbSensor);
            this.Controls.Add(this.chUse);
            this.Name = "SRRTMenuPage";
            this.Size = new System.Drawing.Size(776, 319);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chUse;
        private System.Windows.Forms.Label lbSensor;
        private System.Windows.Forms.ComboBox cbSensor;
    }
}
