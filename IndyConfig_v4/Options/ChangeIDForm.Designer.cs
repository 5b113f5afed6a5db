namespace IndyConfig_v4.Options
{
    partial class ChangeIDForm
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
            this.tbNewID = new System.Windows.Forms.TextBox();
            this.lbNewID = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbNewID
            // 
            this.tbNewID.Location = new System.Drawing.Point(12, 12);
            this.tbNewID.MaxLength = 3;
            this.tbNewID.Name = "tbNewID";
            this.tbNewID.Size = new System.Drawing.Size(100, 20);
            this.tbNewID.TabIndex = 0;
            // 
            // lbNewID
            // 
            this.lbNewID.AutoSize = true;
            this.lbNewID.Location = new System.Drawing.Point(118, 15);
            this.lbNewID.Name = "lbNewID";
            this.lbNewID.Size = new System.Drawing.Size(81, 13);
            this.lbNewID.TabIndex = 1;
            this.lbNewID.Text = "New ID (1-247)";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(12, 48);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(169, 48);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // ChangeIDForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 83);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.lbNewID);
            this.Controls.Add(this.tbNewID);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(272, 121);
            this.MinimumSize = new System.Drawing.Size(272, 121);
            this.Name = "ChangeIDForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change ID";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbNewID;
        private System.Windows.Forms.Label lbNewID;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
