namespace IndyConfig_v4
{
    partial class SensorsMenuPage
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
            this.tableSensors = new System.Windows.Forms.DataGridView();
            this.btParams = new System.Windows.Forms.Button();
            this.Sensor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.State = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tableSensors)).BeginInit();
            this.SuspendLayout();
            // 
            // tableSensors
            // 
            this.tableSensors.AllowUserToAddRows = false;
            this.tableSensors.AllowUserToDeleteRows = false;
            this.tableSensors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableSensors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Sensor,
            this.State});
            this.tableSensors.Location = new System.Drawing.Point(3, 3);
            this.tableSensors.MultiSelect = false;
            this.tableSensors.Name = "tableSensors";
            this.tableSensors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableSensors.Size = new System.Drawing.Size(426, 313);
            this.tableSensors.TabIndex = 0;
            this.tableSensors.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tableSensors_CellContentClick);
            // 
            // btParams
            // 
            this.btParams.Location = new System.Drawing.Point(435, 3);
            this.btParams.Name = "btParams";
            this.btParams.Size = new System.Drawing.Size(75, 23);
            this.btParams.TabIndex = 1;
            this.btParams.UseVisualStyleBackColor = true;
            this.btParams.Click += new System.EventHandler(this.btParams_Click);
            this.btParams.Text = LangManager.GetLocalString("CommParameters");
            // 
            // Sensor
            // 
            this.Sensor.Frozen = true;
            this.Sensor.HeaderText = "";
            this.Sensor.MinimumWidth = 265;
            this.Sensor.Name = "Sensor";
            this.Sensor.Width = 265;
            // 
            // State
            // 
            this.State.HeaderText = "";
            this.State.Name = "State";
            // 
            // SensorsMenuPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btParams);
            this.Controls.Add(this.tableSensors);
            this.Name = "SensorsMenuPage";
            this.Size = new System.Drawing.Size(776, 319);
            ((System.ComponentModel.ISupportInitialize)(this.tableSensors)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView tableSensors;
        private System.Windows.Forms.Button btParams;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sensor;
        private System.Windows.Forms.DataGridViewCheckBoxColumn State;
    }
}
