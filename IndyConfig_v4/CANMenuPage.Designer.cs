namespace IndyConfig_v4
{
    partial class CANMenuPage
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btStartStop = new System.Windows.Forms.Button();
            this.btSave = new System.Windows.Forms.Button();
            this.sniffWorker = new System.ComponentModel.BackgroundWorker();
            this.dgvPackets = new System.Windows.Forms.DataGridView();
            this.IDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PGNColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LenColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btGroup = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPackets)).BeginInit();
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
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(686, 115);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(87, 23);
            this.btSave.TabIndex = 2;
            this.btSave.Text = "Сохранить";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // sniffWorker
            // 
            this.sniffWorker.WorkerReportsProgress = true;
            this.sniffWorker.WorkerSupportsCancellation = true;
            this.sniffWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.sniffWorker_DoWork);
            this.sniffWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.sniffWorker_ProgressChanged);
            this.sniffWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.sniffWorker_RunWorkerCompleted);
            // 
            // dgvPackets
            // 
            this.dgvPackets.AllowUserToAddRows = false;
            this.dgvPackets.AllowUserToDeleteRows = false;
            this.dgvPackets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPackets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPackets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IDColumn,
            this.PGNColumn,
            this.LenColumn,
            this.DataColumn,
            this.ParamsColumn});
            this.dgvPackets.Location = new System.Drawing.Point(3, 0);
            this.dgvPackets.Name = "dgvPackets";
            this.dgvPackets.ReadOnly = true;
            this.dgvPackets.RowHeadersVisible = false;
            this.dgvPackets.Size = new System.Drawing.Size(677, 316);
            this.dgvPackets.TabIndex = 5;
            // 
            // IDColumn
            // 
            this.IDColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.Format = "X8";
            this.IDColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.IDColumn.HeaderText = "Идентификатор";
            this.IDColumn.Name = "IDColumn";
            this.IDColumn.ReadOnly = true;
            // 
            // PGNColumn
            // 
            this.PGNColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Format = "X4";
            this.PGNColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.PGNColumn.HeaderText = "PGN";
            this.PGNColumn.Name = "PGNColumn";
            this.PGNColumn.ReadOnly = true;
            // 
            // LenColumn
            // 
            this.LenColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LenColumn.HeaderText = "Длина поля данных";
            this.LenColumn.Name = "LenColumn";
            this.LenColumn.ReadOnly = true;
            this.LenColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DataColumn
            // 
            this.DataColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DataColumn.HeaderText = "Данные";
            this.DataColumn.Name = "DataColumn";
            this.DataColumn.ReadOnly = true;
            this.DataColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ParamsColumn
            // 
            this.ParamsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ParamsColumn.HeaderText = "Параметры";
            this.ParamsColumn.Name = "ParamsColumn";
            this.ParamsColumn.ReadOnly = true;
            this.ParamsColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btGroup
            // 
            this.btGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btGroup.Location = new System.Drawing.Point(686, 57);
            this.btGroup.Name = "btGroup";
            this.btGroup.Size = new System.Drawing.Size(87, 23);
            this.btGroup.TabIndex = 6;
            this.btGroup.Text = "Группировать";
            this.btGroup.UseVisualStyleBackColor = true;
            this.btGroup.Click += new System.EventHandler(this.btGroup_Click);
            // 
            // btClear
            // 
            this.btClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btClear.Location = new System.Drawing.Point(686, 86);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(87, 23);
            this.btClear.TabIndex = 7;
            this.btClear.Text = "Очистить";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // CANMenuPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btGroup);
            this.Controls.Add(this.dgvPackets);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btStartStop);
            this.Name = "CANMenuPage";
            this.Size = new System.Drawing.Size(776, 319);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPackets)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btStartStop;
        private System.Windows.Forms.Button btSave;
        private System.ComponentModel.BackgroundWorker sniffWorker;
        private System.Windows.Forms.DataGridView dgvPackets;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PGNColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LenColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParamsColumn;
        private System.Windows.Forms.Button btGroup;
        private System.Windows.Forms.Button btClear;
    }
}
