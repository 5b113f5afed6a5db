namespace IndyConfig_v4
{
    partial class EventConfig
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
            this.lbCondition = new System.Windows.Forms.Label();
            this.tbCondition = new System.Windows.Forms.TextBox();
            this.lbReaction = new System.Windows.Forms.Label();
            this.cbReaction = new System.Windows.Forms.ComboBox();
            this.lbMult = new System.Windows.Forms.Label();
            this.cbMult = new System.Windows.Forms.ComboBox();
            this.lbMessage = new System.Windows.Forms.Label();
            this.cbMessage = new System.Windows.Forms.ComboBox();
            this.btDelMes = new System.Windows.Forms.Button();
            this.lbNewMes = new System.Windows.Forms.Label();
            this.tbNewMes = new System.Windows.Forms.TextBox();
            this.btAddMes = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbCondition
            // 
            this.lbCondition.AutoSize = true;
            this.lbCondition.Location = new System.Drawing.Point(9, 9);
            this.lbCondition.Name = "lbCondition";
            this.lbCondition.Size = new System.Drawing.Size(51, 13);
            this.lbCondition.TabIndex = 20;
            this.lbCondition.Text = "Condition";
            // 
            // tbCondition
            // 
            this.tbCondition.Location = new System.Drawing.Point(12, 25);
            this.tbCondition.Name = "tbCondition";
            this.tbCondition.Size = new System.Drawing.Size(336, 20);
            this.tbCondition.TabIndex = 0;
            // 
            // lbReaction
            // 
            this.lbReaction.AutoSize = true;
            this.lbReaction.Location = new System.Drawing.Point(9, 52);
            this.lbReaction.Name = "lbReaction";
            this.lbReaction.Size = new System.Drawing.Size(50, 13);
            this.lbReaction.TabIndex = 21;
            this.lbReaction.Text = "Reaction";
            // 
            // cbReaction
            // 
            this.cbReaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReaction.FormattingEnabled = true;
            this.cbReaction.Location = new System.Drawing.Point(12, 68);
            this.cbReaction.Name = "cbReaction";
            this.cbReaction.Size = new System.Drawing.Size(200, 21);
            this.cbReaction.TabIndex = 1;
            this.cbReaction.SelectedIndexChanged += new System.EventHandler(this.cbReaction_SelectedIndexChanged);
            // 
            // lbMult
            // 
            this.lbMult.AutoSize = true;
            this.lbMult.Location = new System.Drawing.Point(221, 52);
            this.lbMult.Name = "lbMult";
            this.lbMult.Size = new System.Drawing.Size(60, 13);
            this.lbMult.TabIndex = 22;
            this.lbMult.Text = "Repetition";
            // 
            // cbMult
            // 
            this.cbMult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMult.FormattingEnabled = true;
            this.cbMult.Location = new System.Drawing.Point(224, 68);
            this.cbMult.Name = "cbMult";
            this.cbMult.Size = new System.Drawing.Size(124, 21);
            this.cbMult.TabIndex = 2;
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new System.Drawing.Point(9, 100);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(90, 13);
            this.lbMessage.TabIndex = 23;
            this.lbMessage.Text = "Archive message";
            // 
            // cbMessage
            // 
            this.cbMessage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMessage.FormattingEnabled = true;
            this.cbMessage.Location = new System.Drawing.Point(12, 116);
            this.cbMessage.Name = "cbMessage";
            this.cbMessage.Size = new System.Drawing.Size(200, 21);
            this.cbMessage.TabIndex = 3;
            // 
            // btDelMes
            // 
            this.btDelMes.Location = new System.Drawing.Point(218, 115);
            this.btDelMes.Name = "btDelMes";
            this.btDelMes.Size = new System.Drawing.Size(130, 23);
            this.btDelMes.TabIndex = 4;
            this.btDelMes.Text = "Delete message";
            this.btDelMes.UseVisualStyleBackColor = true;
            this.btDelMes.Click += new System.EventHandler(this.btDelMes_Click);
            // 
            // lbNewMes
            // 
            this.lbNewMes.AutoSize = true;
            this.lbNewMes.Location = new System.Drawing.Point(9, 146);
            this.lbNewMes.Name = "lbNewMes";
            this.lbNewMes.Size = new System.Drawing.Size(72, 13);
            this.lbNewMes.TabIndex = 24;
            this.lbNewMes.Text = "Message text";
            // 
            // tbNewMes
            // 
            this.tbNewMes.Location = new System.Drawing.Point(12, 162);
            this.tbNewMes.Name = "tbNewMes";
            this.tbNewMes.Size = new System.Drawing.Size(200, 20);
            this.tbNewMes.TabIndex = 5;
            // 
            // btAddMes
            // 
            this.btAddMes.Location = new System.Drawing.Point(218, 160);
            this.btAddMes.Name = "btAddMes";
            this.btAddMes.Size = new System.Drawing.Size(130, 23);
            this.btAddMes.TabIndex = 6;
            this.btAddMes.Text = "Add message";
            this.btAddMes.UseVisualStyleBackColor = true;
            this.btAddMes.Click += new System.EventHandler(this.btAddMes_Click);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(192, 215);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 7;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(273, 215);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 8;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // EventConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(360, 250);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btAddMes);
            this.Controls.Add(this.tbNewMes);
            this.Controls.Add(this.lbNewMes);
            this.Controls.Add(this.btDelMes);
            this.Controls.Add(this.cbMessage);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.cbMult);
            this.Controls.Add(this.lbMult);
            this.Controls.Add(this.cbReaction);
            this.Controls.Add(this.lbReaction);
            this.Controls.Add(this.tbCondition);
            this.Controls.Add(this.lbCondition);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(368, 283);
            this.MinimumSize = new System.Drawing.Size(368, 283);
            this.Name = "EventConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EventConfig";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbCondition;
        private System.Windows.Forms.TextBox tbCondition;
        private System.Windows.Forms.Label lbReaction;
        private System.Windows.Forms.ComboBox cbReaction;
        private System.Windows.Forms.Label lbMult;
        private System.Windows.Forms.ComboBox cbMult;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.ComboBox cbMessage;
        private System.Windows.Forms.Button btDelMes;
        private System.Windows.Forms.Label lbNewMes;
        private System.Windows.Forms.TextBox tbNewMes;
        private System.Windows.Forms.Button btAddMes;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
