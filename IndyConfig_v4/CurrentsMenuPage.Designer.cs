namespace IndyConfig_v4
{
    partial class CurrentsMenuPage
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
            this.btStartStop = new System.Windows.Forms.Button();
            this.currWorker = new System.ComponentModel.BackgroundWorker();
            this.dgvValues = new System.Windows.Forms.DataGridView();
            this.SensorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).BeginInit();
            this.SuspendLayout();
            // 
            // btStartStop
            // 
            this.btStartStop.Location = new System.Drawing.Point(686, 3);
            this.btStartStop.Name = "btStartStop";
            this.btStartStop.Size = new System.Drawing.Size(87, 23);
            this.btStartStop.TabIndex = 1;
            this.btStartStop.Text = "Старт";
            this.btStartStop.UseVisualStyleBackColor = true;
            this.btStartStop.Click += new System.EventHandler(this.btStartStop_Click);
            // 
            // currWorker
            // 
            this.currWorker.WorkerReportsProgress = true;
            this.currWorker.WorkerSupportsCancellation = true;
            this.currWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.currWorker_DoWork);
            this.currWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.currWorker_ProgressChanged);
            this.currWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.currWorker_RunWorkerCompleted);
            // 
            // dgvValues
            // 
            this.dgvValues.AllowUserToAddRows = false;
            this.dgvValues.AllowUserToDeleteRows = false;
            this.dgvValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SensorColumn,
            this.ValueColumn});
            this.dgvValues.Location = new System.Drawing.Point(3, 0);
            this.dgvValues.Name = "dgvValues";
            this.dgvValues.ReadOnly = true;
            this.dgvValues.RowHeadersVisible = false;
            this.dgvValues.Size = new System.Drawing.Size(677, 316);
            this.dgvValues.TabIndex = 0;
            // 
            // SensorColumn
            // 
            this.SensorColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SensorColumn.HeaderText = "Датчик";
            this.SensorColumn.Name = "SensorColumn";
            this.SensorColumn.ReadOnly = true;
            this.SensorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ValueColumn
            // 
            this.ValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ValueColumn.HeaderText = "Значение";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.ReadOnly = true;
            this.ValueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CurrentsMenuPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvValues);
            this.Controls.Add(this.btStartStop);
            this.Name = "CurrentsMenuPage";
            this.Size = new System.Drawing.Size(776, 319);
            ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btStartStop;
        private System.ComponentModel.BackgroundWorker currWorker;
        private System.Windows.Forms.DataGridView dgvValues;
        private System.Windows.Forms.DataGridViewTextBoxColumn SensorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValueColumn;
    }
}
