namespace IndyConfig_v4
{
    partial class SensorConfig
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
            this.pnLevels = new System.Windows.Forms.Panel();
            this.lbBottom = new System.Windows.Forms.Label();
            this.tbBottom = new System.Windows.Forms.TextBox();
            this.lbTop = new System.Windows.Forms.Label();
            this.tbTop = new System.Windows.Forms.TextBox();
            this.pnOmni = new System.Windows.Forms.Panel();
            this.lbOmniID = new System.Windows.Forms.Label();
            this.tbOmniID = new System.Windows.Forms.TextBox();
            this.pnCoeff = new System.Windows.Forms.Panel();
            this.lbCoeffA = new System.Windows.Forms.Label();
            this.tbCoeffA = new System.Windows.Forms.TextBox();
            this.lbCoeffB = new System.Windows.Forms.Label();
            this.tbCoeffB = new System.Windows.Forms.TextBox();
            this.pnDiscrete = new System.Windows.Forms.Panel();
            this.lbLow = new System.Windows.Forms.Label();
            this.tbLow = new System.Windows.Forms.TextBox();
            this.lbHigh = new System.Windows.Forms.Label();
            this.tbHigh = new System.Windows.Forms.TextBox();
            this.cbButton = new System.Windows.Forms.CheckBox();
            this.pnExpression = new System.Windows.Forms.Panel();
            this.lbExpression = new System.Windows.Forms.Label();
            this.tbExpression = new System.Windows.Forms.TextBox();
            this.pnEvent = new System.Windows.Forms.Panel();
            this.lbEvent = new System.Windows.Forms.Label();
            this.tbEvent = new System.Windows.Forms.TextBox();
            this.pnTable = new System.Windows.Forms.Panel();
            this.lbTable = new System.Windows.Forms.Label();
            this.dgvTable = new System.Windows.Forms.DataGridView();
            this.colX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.pnLevels.SuspendLayout();
            this.pnOmni.SuspendLayout();
            this.pnCoeff.SuspendLayout();
            this.pnDiscrete.SuspendLayout();
            this.pnExpression.SuspendLayout();
            this.pnEvent.SuspendLayout();
            this.pnTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).BeginInit();
            this.SuspendLayout();
            // 
            // pnLevels
            // 
            this.pnLevels.Controls.Add(this.lbBottom);
            this.pnLevels.Controls.Add(this.tbBottom);
            this.pnLevels.Controls.Add(this.lbTop);
            this.pnLevels.Controls.Add(this.tbTop);
            this.pnLevels.Location = new System.Drawing.Point(0, 0);
            this.pnLevels.Name = "pnLevels";
            this.pnLevels.Size = new System.Drawing.Size(291, 85);
            this.pnLevels.TabIndex = 0;
            // 
            // pnOmni
            // 
            this.pnOmni.Controls.Add(this.lbOmniID);
            this.pnOmni.Controls.Add(this.tbOmniID);
            this.pnOmni.Location = new System.Drawing.Point(0, 0);
            this.pnOmni.Name = "pnOmni";
            this.pnOmni.Size = new System.Drawing.Size(291, 85);
            this.pnOmni.TabIndex = 1;
            // 
            // pnCoeff
            // 
            this.pnCoeff.Controls.Add(this.lbCoeffA);
            this.pnCoeff.Controls.Add(this.tbCoeffA);
            this.pnCoeff.Controls.Add(this.lbCoeffB);
            this.pnCoeff.Controls.Add(this.tbCoeffB);
            this.pnCoeff.Location = new System.Drawing.Point(0, 0);
            this.pnCoeff.Name = "pnCoeff";
            this.pnCoeff.Size = new System.Drawing.Size(291, 85);
            this.pnCoeff.TabIndex = 2;
            // 
            // pnDiscrete
            // 
            this.pnDiscrete.Controls.Add(this.lbLow);
            this.pnDiscrete.Controls.Add(this.tbLow);
            this.pnDiscrete.Controls.Add(this.lbHigh);
            this.pnDiscrete.Controls.Add(this.tbHigh);
            this.pnDiscrete.Controls.Add(this.cbButton);
            this.pnDiscrete.Location = new System.Drawing.Point(0, 0);
            this.pnDiscrete.Name = "pnDiscrete";
            this.pnDiscrete.Size = new System.Drawing.Size(291, 85);
            this.pnDiscrete.TabIndex = 3;
            // 
            // pnExpression
            // 
            this.pnExpression.Controls.Add(this.lbExpression);
            this.pnExpression.Controls.Add(this.tbExpression);
            this.pnExpression.Location = new System.Drawing.Point(0, 0);
            this.pnExpression.Name = "pnExpression";
            this.pnExpression.Size = new System.Drawing.Size(291, 85);
            this.pnExpression.TabIndex = 4;
            // 
            // pnEvent
            // 
            this.pnEvent.Controls.Add(this.lbEvent);
            this.pnEvent.Controls.Add(this.tbEvent);
            this.pnEvent.Location = new System.Drawing.Point(0, 0);
            this.pnEvent.Name = "pnEvent";
            this.pnEvent.Size = new System.Drawing.Size(291, 85);
            this.pnEvent.TabIndex = 5;
            // 
            // lbBottom
            // 
            this.lbBottom.AutoSize = true;
            this.lbBottom.Location = new System.Drawing.Point(9, 9);
            this.lbBottom.Name = "lbBottom";
            this.lbBottom.Size = new System.Drawing.Size(89, 13);
            this.lbBottom.TabIndex = 10;
            this.lbBottom.Text = "Нижний уровень";
            // 
            // tbBottom
            // 
            this.tbBottom.Location = new System.Drawing.Point(12, 25);
            this.tbBottom.Name = "tbBottom";
            this.tbBottom.Size = new System.Drawing.Size(120, 20);
            this.tbBottom.TabIndex = 0;
            // 
            // lbTop
            // 
            this.lbTop.AutoSize = true;
            this.lbTop.Location = new System.Drawing.Point(156, 9);
            this.lbTop.Name = "lbTop";
            this.lbTop.Size = new System.Drawing.Size(95, 13);
            this.lbTop.TabIndex = 11;
            this.lbTop.Text = "Верхний уровень";
            // 
            // tbTop
            // 
            this.tbTop.Location = new System.Drawing.Point(159, 25);
            this.tbTop.Name = "tbTop";
            this.tbTop.Size = new System.Drawing.Size(120, 20);
            this.tbTop.TabIndex = 1;
            // 
            // lbOmniID
            // 
            this.lbOmniID.AutoSize = true;
            this.lbOmniID.Location = new System.Drawing.Point(9, 9);
            this.lbOmniID.Name = "lbOmniID";
            this.lbOmniID.Size = new System.Drawing.Size(131, 13);
            this.lbOmniID.TabIndex = 10;
            this.lbOmniID.Text = "Номер датчика (0-125)";
            // 
            // tbOmniID
            // 
            this.tbOmniID.Location = new System.Drawing.Point(12, 25);
            this.tbOmniID.Name = "tbOmniID";
            this.tbOmniID.Size = new System.Drawing.Size(120, 20);
            this.tbOmniID.TabIndex = 0;
            // 
            // lbCoeffA
            // 
            this.lbCoeffA.AutoSize = true;
            this.lbCoeffA.Location = new System.Drawing.Point(9, 9);
            this.lbCoeffA.Name = "lbCoeffA";
            this.lbCoeffA.Size = new System.Drawing.Size(83, 13);
            this.lbCoeffA.TabIndex = 10;
            this.lbCoeffA.Text = "Коэффициент A";
            // 
            // tbCoeffA
            // 
            this.tbCoeffA.Location = new System.Drawing.Point(12, 25);
            this.tbCoeffA.Name = "tbCoeffA";
            this.tbCoeffA.Size = new System.Drawing.Size(120, 20);
            this.tbCoeffA.TabIndex = 0;
            // 
            // lbCoeffB
            // 
            this.lbCoeffB.AutoSize = true;
            this.lbCoeffB.Location = new System.Drawing.Point(156, 9);
            this.lbCoeffB.Name = "lbCoeffB";
            this.lbCoeffB.Size = new System.Drawing.Size(83, 13);
            this.lbCoeffB.TabIndex = 11;
            this.lbCoeffB.Text = "Коэффициент B";
            // 
            // tbCoeffB
            // 
            this.tbCoeffB.Location = new System.Drawing.Point(159, 25);
            this.tbCoeffB.Name = "tbCoeffB";
            this.tbCoeffB.Size = new System.Drawing.Size(120, 20);
            this.tbCoeffB.TabIndex = 1;
            // 
            // lbLow
            // 
            this.lbLow.AutoSize = true;
            this.lbLow.Location = new System.Drawing.Point(9, 9);
            this.lbLow.Name = "lbLow";
            this.lbLow.Size = new System.Drawing.Size(131, 13);
            this.lbLow.TabIndex = 10;
            this.lbLow.Text = "Циклов низкого уровня";
            // 
            // tbLow
            // 
            this.tbLow.Location = new System.Drawing.Point(12, 25);
            this.tbLow.Name = "tbLow";
            this.tbLow.Size = new System.Drawing.Size(120, 20);
            this.tbLow.TabIndex = 0;
            // 
            // lbHigh
            // 
            this.lbHigh.AutoSize = true;
            this.lbHigh.Location = new System.Drawing.Point(156, 9);
            this.lbHigh.Name = "lbHigh";
            this.lbHigh.Size = new System.Drawing.Size(137, 13);
            this.lbHigh.TabIndex = 11;
            this.lbHigh.Text = "Циклов высокого уровня";
            // 
            // tbHigh
            // 
            this.tbHigh.Location = new System.Drawing.Point(159, 25);
            this.tbHigh.Name = "tbHigh";
            this.tbHigh.Size = new System.Drawing.Size(120, 20);
            this.tbHigh.TabIndex = 1;
            // 
            // cbButton
            // 
            this.cbButton.AutoSize = true;
            this.cbButton.Location = new System.Drawing.Point(12, 55);
            this.cbButton.Name = "cbButton";
            this.cbButton.Size = new System.Drawing.Size(136, 17);
            this.cbButton.TabIndex = 2;
            this.cbButton.Text = "Кнопка (антидребезг)";
            this.cbButton.UseVisualStyleBackColor = true;
            // 
            // lbExpression
            // 
            this.lbExpression.AutoSize = true;
            this.lbExpression.Location = new System.Drawing.Point(9, 9);
            this.lbExpression.Name = "lbExpression";
            this.lbExpression.Size = new System.Drawing.Size(59, 13);
            this.lbExpression.TabIndex = 10;
            this.lbExpression.Text = "Выражение";
            // 
            // tbExpression
            // 
            this.tbExpression.Location = new System.Drawing.Point(12, 25);
            this.tbExpression.Name = "tbExpression";
            this.tbExpression.Size = new System.Drawing.Size(267, 20);
            this.tbExpression.TabIndex = 0;
            // 
            // lbEvent
            // 
            this.lbEvent.AutoSize = true;
            this.lbEvent.Location = new System.Drawing.Point(9, 9);
            this.lbEvent.Name = "lbEvent";
            this.lbEvent.Size = new System.Drawing.Size(47, 13);
            this.lbEvent.TabIndex = 10;
            this.lbEvent.Text = "Событие";
            // 
            // tbEvent
            // 
            this.tbEvent.Location = new System.Drawing.Point(12, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(267, 20);
            this.tbEvent.TabIndex = 0;
            // 
            // pnTable
            // 
            this.pnTable.Controls.Add(this.lbTable);
            this.pnTable.Controls.Add(this.dgvTable);
            this.pnTable.Location = new System.Drawing.Point(0, 85);
            this.pnTable.Name = "pnTable";
            this.pnTable.Size = new System.Drawing.Size(291, 250);
            this.pnTable.TabIndex = 6;
            // 
            // lbTable
            // 
            this.lbTable.AutoSize = true;
            this.lbTable.Location = new System.Drawing.Point(9, 0);
            this.lbTable.Name = "lbTable";
            this.lbTable.Size = new System.Drawing.Size(149, 13);
            this.lbTable.TabIndex = 10;
            this.lbTable.Text = "Тарировочная таблица";
            // 
            // dgvTable
            // 
            this.dgvTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colX,
            this.colY});
            this.dgvTable.Location = new System.Drawing.Point(12, 16);
            this.dgvTable.Name = "dgvTable";
            this.dgvTable.Size = new System.Drawing.Size(267, 230);
            this.dgvTable.TabIndex = 0;
            // 
            // colX
            // 
            this.colX.HeaderText = "X";
            this.colX.Name = "colX";
            this.colX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colY
            // 
            this.colY.HeaderText = "Y";
            this.colY.Name = "colY";
            this.colY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(123, 345);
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
            this.btCancel.Location = new System.Drawing.Point(204, 345);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 8;
            this.btCancel.Text = "Отмена";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // SensorConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(291, 380);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.pnTable);
            this.Controls.Add(this.pnEvent);
            this.Controls.Add(this.pnExpression);
            this.Controls.Add(this.pnDiscrete);
            this.Controls.Add(this.pnCoeff);
            this.Controls.Add(this.pnOmni);
            this.Controls.Add(this.pnLevels);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SensorConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SensorConfig";
            this.pnLevels.ResumeLayout(false);
            this.pnLevels.PerformLayout();
            this.pnOmni.ResumeLayout(false);
            this.pnOmni.PerformLayout();
            this.pnCoeff.ResumeLayout(false);
            this.pnCoeff.PerformLayout();
            this.pnDiscrete.ResumeLayout(false);
            this.pnDiscrete.PerformLayout();
            this.pnExpression.ResumeLayout(false);
            this.pnExpression.PerformLayout();
            this.pnEvent.ResumeLayout(false);
            this.pnEvent.PerformLayout();
            this.pnTable.ResumeLayout(false);
            this.pnTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnLevels;
        private System.Windows.Forms.Label lbBottom;
        private System.Windows.Forms.TextBox tbBottom;
        private System.Windows.Forms.Label lbTop;
        private System.Windows.Forms.TextBox tbTop;
        private System.Windows.Forms.Panel pnOmni;
        private System.Windows.Forms.Label lbOmniID;
        private System.Windows.Forms.TextBox tbOmniID;
        private System.Windows.Forms.Panel pnCoeff;
        private System.Windows.Forms.Label lbCoeffA;
        private System.Windows.Forms.TextBox tbCoeffA;
        private System.Windows.Forms.Label lbCoeffB;
        private System.Windows.Forms.TextBox tbCoeffB;
        private System.Windows.Forms.Panel pnDiscrete;
        private System.Windows.Forms.Label lbLow;
        private System.Windows.Forms.TextBox tbLow;
        private System.Windows.Forms.Label lbHigh;
        private System.Windows.Forms.TextBox tbHigh;
        private System.Windows.Forms.CheckBox cbButton;
        private System.Windows.Forms.Panel pnExpression;
        private System.Windows.Forms.Label lbExpression;
        private System.Windows.Forms.TextBox tbExpression;
        private System.Windows.Forms.Panel pnEvent;
        private System.Windows.Forms.Label lbEvent;
        private System.Windows.Forms.TextBox tbEvent;
        private System.Windows.Forms.Panel pnTable;
        private System.Windows.Forms.Label lbTable;
        private System.Windows.Forms.DataGridView dgvTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colX;
        private System.Windows.Forms.DataGridViewTextBoxColumn colY;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
    }
}
