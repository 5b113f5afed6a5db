namespace IndyConfig_v4
{
    partial class EventsMenuPage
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
            this.tableEvents = new System.Windows.Forms.DataGridView();
            this.Condition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Reaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btAdd = new System.Windows.Forms.Button();
            this.btEdit = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tableEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // tableEvents
            // 
            this.tableEvents.AllowUserToAddRows = false;
            this.tableEvents.AllowUserToDeleteRows = false;
            this.tableEvents.AllowUserToResizeRows = false;
            this.tableEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Condition,
            this.Reaction,
            this.Mult});
            this.tableEvents.Location = new System.Drawing.Point(3, 3);
            this.tableEvents.MultiSelect = false;
            this.tableEvents.Name = "tableEvents";
            this.tableEvents.ReadOnly = true;
            this.tableEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableEvents.Size = new System.Drawing.Size(610, 313);
            this.tableEvents.TabIndex = 0;
            // 
            // Condition
            // 
            this.Condition.HeaderText = "";
            this.Condition.Name = "Condition";
            this.Condition.ReadOnly = true;
            this.Condition.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Condition.Width = 260;
            // 
            // Reaction
            // 
            this.Reaction.HeaderText = "";
            this.Reaction.Name = "Reaction";
            this.Reaction.ReadOnly = true;
            this.Reaction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Reaction.Width = 190;
            // 
            // Mult
            // 
            this.Mult.HeaderText = "";
            this.Mult.Name = "Mult";
            this.Mult.ReadOnly = true;
            this.Mult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Mult.Width = 110;
            // 
            // btAdd
            // 
            this.btAdd.Location = new System.Drawing.Point(619, 3);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(100, 23);
            this.btAdd.TabIndex = 1;
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btEdit
            // 
            this.btEdit.Location = new System.Drawing.Point(619, 32);
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(100, 23);
            this.btEdit.TabIndex = 2;
            this.btEdit.UseVisualStyleBackColor = true;
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btDelete
            // 
            this.btDelete.Location = new System.Drawing.Point(619, 61);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(100, 23);
            this.btDelete.TabIndex = 3;
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // EventsMenuPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btEdit);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.tableEvents);
            this.Name = "EventsMenuPage";
            this.Size = new System.Drawing.Size(776, 319);
            ((System.ComponentModel.ISupportInitialize)(this.tableEvents)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView tableEvents;
        private System.Windows.Forms.DataGridViewTextBoxColumn Condition;
        private System.Windows.Forms.DataGridViewTextBoxColumn Reaction;
        private System.Windows.Forms.DataGridViewTextBoxColumn Mult;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btEdit;
        private System.Windows.Forms.Button btDelete;
    }
}
