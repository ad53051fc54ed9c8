namespace ETW_Formations_Extractor
{
        partial class AllowedUnitEditorControl
        {
            #region Methods (2) 

            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllowedUnitEditorControl));
                this.dataGridView = new System.Windows.Forms.DataGridView();
                this.toolStrip = new System.Windows.Forms.ToolStrip();
                this.addUnitButton = new System.Windows.Forms.ToolStripButton();
                this.deleteUnitButton = new System.Windows.Forms.ToolStripButton();
                this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
                this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
                this.useFirstColumnAsRowHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
                this.unsupportedAllowedUnitErrorTextBox = new System.Windows.Forms.TextBox();
                ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
                this.toolStrip.SuspendLayout();
                this.SuspendLayout();
                // 
                // dataGridView
                // 
                this.dataGridView.AllowUserToAddRows = false;
                this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.dataGridView.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.dataGridView.Location = new System.Drawing.Point(0, 25);
                this.dataGridView.Name = "dataGridView";
                this.dataGridView.RowHeadersWidth = 125;
                this.dataGridView.ShowCellErrors = false;
                this.dataGridView.ShowEditingIcon = false;
                this.dataGridView.ShowRowErrors = false;
                this.dataGridView.Size = new System.Drawing.Size(1084, 750);
                this.dataGridView.TabIndex = 1;
                this.dataGridView.VirtualMode = true;
                this.dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
                this.dataGridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
                this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
                // 
                // toolStrip
                // 
                this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.addUnitButton,
                this.deleteUnitButton,
                this.toolStripSeparator2,
                this.toolStripDropDownButton1,
                this.toolStripSeparator4});
                this.toolStrip.Location = new System.Drawing.Point(0, 0);
                this.toolStrip.Name = "toolStrip";
                this.toolStrip.Size = new System.Drawing.Size(1084, 25);
                this.toolStrip.TabIndex = 2;
                this.toolStrip.Text = "toolStrip";
                // 
                // addUnitButton
                // 
                this.addUnitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this.addUnitButton.Enabled = false;
                this.addUnitButton.Image = ((System.Drawing.Image)(resources.GetObject("addUnitButton.Image")));
                this.addUnitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.addUnitButton.Name = "addUnitButton";
                this.addUnitButton.Size = new System.Drawing.Size(65, 22);
                this.addUnitButton.Text = "Add Unit";
                this.addUnitButton.ToolTipText = "Add Unit Category, and Insert It At The Position";
                this.addUnitButton.Click += new System.EventHandler(this.addUnitButton_Click);
                // 
                // deleteUnitButton
                // 
                this.deleteUnitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this.deleteUnitButton.Enabled = false;
                this.deleteUnitButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteUnitButton.Image")));
                this.deleteUnitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.deleteUnitButton.Name = "deleteUnitButton";
                this.deleteUnitButton.Size = new System.Drawing.Size(69, 22);
                this.deleteUnitButton.Text = "Delete Unit";
                this.deleteUnitButton.ToolTipText = "Delete Unit Category";
                this.deleteUnitButton.Click += new System.EventHandler(this.deleteUnitButton_Click);
                // 
                // toolStripSeparator2
                // 
                this.toolStripSeparator2.Name = "toolStripSeparator2";
                this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
                // 
                // toolStripDropDownButton1
                // 
                this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.useFirstColumnAsRowHeaderToolStripMenuItem});
                this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
                this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
                this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
                this.toolStripDropDownButton1.Size = new System.Drawing.Size(57, 22);
                this.toolStripDropDownButton1.Text = "Options";
                // 
                // useFirstColumnAsRowHeaderToolStripMenuItem
                // 
                this.useFirstColumnAsRowHeaderToolStripMenuItem.CheckOnClick = true;
                this.useFirstColumnAsRowHeaderToolStripMenuItem.Name = "useFirstColumnAsRowHeaderToolStripMenuItem";
                this.useFirstColumnAsRowHeaderToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
                this.useFirstColumnAsRowHeaderToolStripMenuItem.Text = "Use first column as row header";
                this.useFirstColumnAsRowHeaderToolStripMenuItem.CheckedChanged += new System.EventHandler(this.useFirstColumnAsRowHeaderToolStripMenuItem_CheckedChanged);
                // 
                // toolStripSeparator4
                // 
                this.toolStripSeparator4.Name = "toolStripSeparator4";
                this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
                // 
                // unsupportedFormationBlockErrorTextBox
                // 
                this.unsupportedAllowedUnitErrorTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left
                | System.Windows.Forms.AnchorStyles.Right;
                this.unsupportedAllowedUnitErrorTextBox.Location = new System.Drawing.Point(0, 28);
                this.unsupportedAllowedUnitErrorTextBox.Multiline = true;
                this.unsupportedAllowedUnitErrorTextBox.Name = "unsupportedFormationBlockErrorTextBox";
                this.unsupportedAllowedUnitErrorTextBox.ReadOnly = true;
                this.unsupportedAllowedUnitErrorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                this.unsupportedAllowedUnitErrorTextBox.Size = new System.Drawing.Size(1084, 723);
                this.unsupportedAllowedUnitErrorTextBox.TabIndex = 3;
                this.unsupportedAllowedUnitErrorTextBox.Visible = false;                
                // 
                // AllowedUnitEditorControl
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.AutoSize = true;
                this.Controls.Add(this.toolStrip);
                this.Controls.Add(this.dataGridView);
                this.Controls.Add(this.unsupportedAllowedUnitErrorTextBox);
                this.Location = new System.Drawing.Point(0,25);
                this.Name = "AllowedUnitEditorControl";
                this.Size = new System.Drawing.Size(1084, 775);
                ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
                this.toolStrip.ResumeLayout(false);
                this.toolStrip.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();

            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                if (disposing)
                {
                    addAllowedUnitInput.Dispose();
                    deleteAllowedUnitInput.Dispose();
                }
                base.Dispose(disposing);
            }

            #endregion Methods 

            #region Private Fields (17) 

            private System.Windows.Forms.DataGridView dataGridView;
            private System.Windows.Forms.ToolStrip toolStrip;
            private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
            private System.Windows.Forms.ToolStripMenuItem useFirstColumnAsRowHeaderToolStripMenuItem;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
            private System.Windows.Forms.TextBox unsupportedAllowedUnitErrorTextBox;
            private System.Windows.Forms.ToolStripButton addUnitButton;
            private System.Windows.Forms.ToolStripButton deleteUnitButton;
            private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
            private System.Data.DataSet currentDataSet;
            private System.Data.DataTable currentDataTable;
            private FormationBlock instanceOfFormationBlock;
            private AllowedUnits instanceOfAllowedUnits;
            private int allowedUnitsCount;
            private System.ComponentModel.IContainer components = null;
            private AddAllowedUnitInputForm addAllowedUnitInput = new AddAllowedUnitInputForm();
            private DeleteAllowedUnitInputForm deleteAllowedUnitInput = new DeleteAllowedUnitInputForm();

            #endregion Private Fields 

        }
}
