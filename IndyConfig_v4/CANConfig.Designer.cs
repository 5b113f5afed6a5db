namespace IndyConfig_v4
{
    partial class CANConfig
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
            this.tbPGN = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbLen = new System.Windows.Forms.Label();
            this.cbPos = new System.Windows.Forms.ComboBox();
            this.lbPos = new System.Windows.Forms.Label();
            this.cbLen = new System.Windows.Forms.ComboBox();
            this.tbCoeff = new System.Windows.Forms.TextBox();
            this.lbCoeff = new System.Windows.Forms.Label();
            this.tbOffset = new System.Windows.Forms.TextBox();
            this.tbTout = new System.Windows.Forms.TextBox();
            this.lbOffset = new System.Windows.Forms.Label();
            this.lbTout = new System.Windows.Forms.Label();
            this.cbParams = new System.Windows.Forms.ComboBox();
            this.lbParams = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbPGN
            // 
            this.tbPGN.Location = new System.Drawing.Point(12, 81);
            this.tbPGN.MaxLength = 6;
            this.tbPGN.Name = "tbPGN";
            this.tbPGN.Size = new System.Drawing.Size(100, 20);
            this.tbPGN.TabIndex = 0;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(208, 208);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 6;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "PGN";
            // 
            // lbLen
            // 
            this.lbLen.AutoSize = true;
            this.lbLen.Location = new System.Drawing.Point(9, 144);
            this.lbLen.Name = "lbLen";
            this.lbLen.Size = new System.Drawing.Size(40, 13);
            this.lbLen.TabIndex = 27;
            this.lbLen.Text = "Длина";
            this.lbLen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbPos
            // 
            this.cbPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPos.FormattingEnabled = true;
            this.cbPos.Location = new System.Drawing.Point(12, 120);
            this.cbPos.Name = "cbPos";
            this.cbPos.Size = new System.Drawing.Size(100, 21);
            this.cbPos.TabIndex = 1;
            this.cbPos.SelectedIndexChanged += new System.EventHandler(this.cbPos_SelectedIndexChanged);
            // 
            // lbPos
            // 
            this.lbPos.AutoSize = true;
            this.lbPos.Location = new System.Drawing.Point(9, 104);
            this.lbPos.Name = "lbPos";
            this.lbPos.Size = new System.Drawing.Size(51, 13);
            this.lbPos.TabIndex = 29;
            this.lbPos.Text = "Позиция";
            // 
            // cbLen
            // 
            this.cbLen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLen.FormattingEnabled = true;
            this.cbLen.Location = new System.Drawing.Point(12, 160);
            this.cbLen.Name = "cbLen";
            this.cbLen.Size = new System.Drawing.Size(100, 21);
            this.cbLen.TabIndex = 2;
            // 
            // tbCoeff
            // 
            this.tbCoeff.Location = new System.Drawing.Point(183, 81);
            this.tbCoeff.Name = "tbCoeff";
            this.tbCoeff.Size = new System.Drawing.Size(100, 20);
            this.tbCoeff.TabIndex = 3;
            // 
            // lbCoeff
            // 
            this.lbCoeff.AutoSize = true;
            this.lbCoeff.Location = new System.Drawing.Point(180, 65);
            this.lbCoeff.Name = "lbCoeff";
            this.lbCoeff.Size = new System.Drawing.Size(77, 13);
            this.lbCoeff.TabIndex = 30;
            this.lbCoeff.Text = "Коэффициент";
            // 
            // tbOffset
            // 
            this.tbOffset.Location = new System.Drawing.Point(183, 120);
            this.tbOffset.Name = "tbOffset";
            this.tbOffset.Size = new System.Drawing.Size(100, 20);
            this.tbOffset.TabIndex = 4;
            // 
            // tbTout
            // 
            this.tbTout.Location = new System.Drawing.Point(183, 161);
            this.tbTout.Name = "tbTout";
            this.tbTout.Size = new System.Drawing.Size(100, 20);
            this.tbTout.TabIndex = 5;
            // 
            // lbOffset
            // 
            this.lbOffset.AutoSize = true;
            this.lbOffset.Location = new System.Drawing.Point(180, 104);
            this.lbOffset.Name = "lbOffset";
            this.lbOffset.Size = new System.Drawing.Size(61, 13);
            this.lbOffset.TabIndex = 30;
            this.lbOffset.Text = "Смещение";
            // 
            // lbTout
            // 
            this.lbTout.AutoSize = true;
            this.lbTout.Location = new System.Drawing.Point(180, 145);
            this.lbTout.Name = "lbTout";
            this.lbTout.Size = new System.Drawing.Size(50, 13);
            this.lbTout.TabIndex = 30;
            this.lbTout.Text = "Таймаут";
            // 
            // cbParams
            // 
            this.cbParams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParams.FormattingEnabled = true;
            this.cbParams.Location = new System.Drawing.Point(12, 25);
            this.cbParams.Name = "cbParams";
            this.cbParams.Size = new System.Drawing.Size(173, 21);
            this.cbParams.TabIndex = 31;
            this.cbParams.SelectedIndexChanged += new System.EventHandler(this.cbParams_SelectedIndexChanged);
            // 
            // lbParams
            // 
            this.lbParams.AutoSize = true;
            this.lbParams.Location = new System.Drawing.Point(12, 9);
            this.lbParams.Name = "lbParams";
            this.lbParams.Size = new System.Drawing.Size(134, 13);
            this.lbParams.TabIndex = 26;
            this.lbParams.Text = "Стандартные параметры";
            // 
            // CANConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 243);
            this.Controls.Add(this.cbParams);
            this.Controls.Add(this.lbTout);
            this.Controls.Add(this.lbOffset);
            this.Controls.Add(this.lbCoeff);
            this.Controls.Add(this.lbPos);
            this.Controls.Add(this.cbLen);
            this.Controls.Add(this.cbPos);
            this.Controls.Add(this.lbLen);
            this.Controls.Add(this.lbParams);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbTout);
            this.Controls.Add(this.tbOffset);
            this.Controls.Add(this.tbCoeff);
            this.Controls.Add(this.tbPGN);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(303, 276);
            this.MinimumSize = new System.Drawing.Size(303, 276);
            this.Name = "CANConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CANConfig";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbPGN;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbLen;
        private System.Windows.Forms.ComboBox cbPos;
        private System.Windows.Forms.Label lbPos;
        private System.Windows.Forms.ComboBox cbLen;
        private System.Windows.Forms.TextBox tbCoeff;
        private System.Windows.Forms.Label lbCoeff;
        private System.Windows.Forms.TextBox tbOffset;
        private System.Windows.Forms.TextBox tbTout;
        private System.Windows.Forms.Label lbOffset;
        private System.Windows.Forms.Label lbTout;
        private System.Windows.Forms.ComboBox cbParams;
        private System.Windows.Forms.Label lbParams;
    }
}
