namespace IndyConfig_v4.Port
{
    partial class SearchForm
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
            this.tbCurrentID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btBegin = new System.Windows.Forms.Button();
            this.btStop = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbCurrentID
            // 
            this.tbCurrentID.Location = new System.Drawing.Point(12, 12);
            this.tbCurrentID.MaxLength = 3;
            this.tbCurrentID.Name = "tbCurrentID";
            this.tbCurrentID.Size = new System.Drawing.Size(100, 20);
            this.tbCurrentID.TabIndex = 0;
            this.tbCurrentID.Text = "1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(118, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = IndyConfig_v4.LangManager.GetLocalString("SearchID");
            // 
            // btBegin
            // 
            this.btBegin.Location = new System.Drawing.Point(12, 49);
            this.btBegin.Name = "btBegin";
            this.btBegin.Size = new System.Drawing.Size(75, 23);
            this.btBegin.TabIndex = 2;
            this.btBegin.Text = IndyConfig_v4.LangManager.GetLocalString("PCurrStart");
            this.btBegin.UseVisualStyleBackColor = true;
            this.btBegin.Click += new System.EventHandler(this.btBegin_Click);
            // 
            // btStop
            // 
            this.btStop.Location = new System.Drawing.Point(93, 49);
            this.btStop.Name = "btStop";
            this.btStop.Size = new System.Drawing.Size(75, 23);
            this.btStop.TabIndex = 3;
            this.btStop.Text = IndyConfig_v4.LangManager.GetLocalString("PCurrStop");
            this.btStop.UseVisualStyleBackColor = true;
            this.btStop.Visible = false;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(12, 89);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(169, 89);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = IndyConfig_v4.LangManager.GetLocalString("CommCancel");
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // SearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 124);
            this.ControlBox = false;
            this.Controls.Add(this.btStop);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btBegin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbCurrentID);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(272, 162);
            this.MinimumSize = new System.Drawing.Size(272, 162);
            this.Name = "SearchForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = IndyConfig_v4.LangManager.GetLocalString("SearchCapt");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbCurrentID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btBegin;
        private System.Windows.Forms.Button btStop;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
