using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ETW_Formations_Extractor
{
    public partial class FormationBlockEditorControl : UserControl
    {
        private DataGridView dataGridView;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem useFirstColumnAsRowHeaderToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TextBox unsupportedFormationBlockErrorTextBox;
        private System.Windows.Forms.ToolStripButton cloneBlockButton;
        private System.Windows.Forms.ToolStripButton deleteBlockButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton editAllowedUnitsButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                cloneFormationBlockInput.Dispose();
                deleteFormationBlockInput.Dispose();
                allowedUnitsListForm.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormationBlockEditorControl));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.cloneBlockButton = new System.Windows.Forms.ToolStripButton();
            this.deleteBlockButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.useFirstColumnAsRowHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.editAllowedUnitsButton = new System.Windows.Forms.ToolStripButton();
            this.unsupportedFormationBlockErrorTextBox = new System.Windows.Forms.TextBox();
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
            this.cloneBlockButton,
            this.deleteBlockButton,
            this.editAllowedUnitsButton,
            this.toolStripSeparator2,
            this.toolStripDropDownButton1,
            this.toolStripSeparator4});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1084, 25);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip";
            // 
            // cloneBlockButton
            // 
            this.cloneBlockButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cloneBlockButton.Enabled = false;
            this.cloneBlockButton.Image = ((System.Drawing.Image)(resources.GetObject("cloneBlockButton.Image")));
            this.cloneBlockButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cloneBlockButton.Name = "cloneBlockButton";
            this.cloneBlockButton.Size = new System.Drawing.Size(65, 22);
            this.cloneBlockButton.Text = "Clone Block";
            this.cloneBlockButton.ToolTipText = "Copy Block, and Insert It At The Position";
            this.cloneBlockButton.Click += new System.EventHandler(this.cloneBlockButton_Click);
            // 
            // deleteBlockButton
            // 
            this.deleteBlockButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.deleteBlockButton.Enabled = false;
            this.deleteBlockButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteBlockButton.Image")));
            this.deleteBlockButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteBlockButton.Name = "deleteBlockButton";
            this.deleteBlockButton.Size = new System.Drawing.Size(69, 22);
            this.deleteBlockButton.Text = "Delete Block";
            this.deleteBlockButton.ToolTipText = "Delete Block";
            this.deleteBlockButton.Click += new System.EventHandler(this.deleteBlockButton_Click);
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
            // editAllowedUnitsButton
            // 
            this.editAllowedUnitsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.editAllowedUnitsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editAllowedUnitsButton.Name = "editAllowedUnitsButton";
            this.editAllowedUnitsButton.Size = new System.Drawing.Size(96, 22);
            this.editAllowedUnitsButton.Text = "Edit Allowed Units";
            this.editAllowedUnitsButton.Click += new System.EventHandler(this.editAllowedUnitsButton_Click);
            // 
            // unsupportedFormationBlockErrorTextBox
            // 
            this.unsupportedFormationBlockErrorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.unsupportedFormationBlockErrorTextBox.Location = new System.Drawing.Point(0, 28);
            this.unsupportedFormationBlockErrorTextBox.Multiline = true;
            this.unsupportedFormationBlockErrorTextBox.Name = "unsupportedFormationBlockErrorTextBox";
            this.unsupportedFormationBlockErrorTextBox.ReadOnly = true;
            this.unsupportedFormationBlockErrorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.unsupportedFormationBlockErrorTextBox.Size = new System.Drawing.Size(1084, 723);
            this.unsupportedFormationBlockErrorTextBox.TabIndex = 3;
            this.unsupportedFormationBlockErrorTextBox.Visible = false;
            // 
            // FormationBlockEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.unsupportedFormationBlockErrorTextBox);
            this.Location = new System.Drawing.Point(0, 25);
            this.Name = "FormationBlockEditorControl";
            this.Size = new System.Drawing.Size(1084, 775);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
