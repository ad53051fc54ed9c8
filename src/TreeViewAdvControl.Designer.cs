namespace ETW_Formations_Extractor
{
    partial class TreeViewAdvControl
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewAdvControl));
            this.formationTreeView = new Aga.Controls.Tree.TreeViewAdv();
            this.formationActionMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportFormationListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extractAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editFormationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formationActionDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.itemsFormation = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.formationActionMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // formationTreeView
            // 
            this.formationTreeView.BackColor = System.Drawing.SystemColors.Window;
            this.formationTreeView.ContextMenuStrip = this.formationActionMenuStrip;
            this.formationTreeView.CurrentEditor = null;
            this.formationTreeView.CurrentEditorOwner = null;
            this.formationTreeView.Cursor = System.Windows.Forms.Cursors.Default;
            this.formationTreeView.DefaultToolTipProvider = null;
            this.formationTreeView.DisplayDraggingNodes = true;
            this.formationTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formationTreeView.DragDropMarkColor = System.Drawing.Color.Black;
            this.formationTreeView.LineColor = System.Drawing.SystemColors.ControlDark;
            this.formationTreeView.LoadOnDemand = true;
            this.formationTreeView.Location = new System.Drawing.Point(0, 0);
            this.formationTreeView.Model = null;
            this.formationTreeView.Name = "formationTreeView";
            this.formationTreeView.NodeControls.Add(this.itemsFormation);
            this.formationTreeView.SelectedNode = null;
            this.formationTreeView.Size = new System.Drawing.Size(678, 1025);
            this.formationTreeView.TabIndex = 0;
            this.formationTreeView.AllowDrop = true;
            this.formationTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.formationTreeView_ItemDrag);
            this.formationTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.formationTreeView_DragOver);
            this.formationTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.formationTreeView_DragDrop);
            this.formationTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.formationTreeView_MouseDown);
            this.formationTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.formationTreeView_MouseDoubleClick);
            //
            // formationActionMenuStrip
            //
            this.formationActionMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportFormationListToolStripMenuItem,
            this.extractAllToolStripMenuItem,
            this.editFormationToolStripMenuItem});
            this.formationActionMenuStrip.Name = "formationActionMenuStrip";
            this.formationActionMenuStrip.Size = new System.Drawing.Size(210, 92);
            // 
            // exportFormationListToolStripMenuItem
            // 
            this.exportFormationListToolStripMenuItem.Name = "exportFormationListToolStripMenuItem";
            this.exportFormationListToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.exportFormationListToolStripMenuItem.Text = "Export Formation List";
            // 
            // extractAllToolStripMenuItem
            // 
            this.extractAllToolStripMenuItem.Name = "extractAllToolStripMenuItem";
            this.extractAllToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.extractAllToolStripMenuItem.Text = "Extract &All Formations...";
            // 
            // editFormationToolStripMenuItem
            // 
            this.editFormationToolStripMenuItem.Name = "editFormationToolStripMenuItem";
            this.editFormationToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.editFormationToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.editFormationToolStripMenuItem.Text = "Edit Formations...";
            // 
            // formationActionDropDownButton
            // 
            this.formationActionDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.formationActionDropDownButton.DropDown = this.formationActionMenuStrip;
            this.formationActionDropDownButton.Enabled = false;
            this.formationActionDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("formationActionDropDownButton.Image")));
            this.formationActionDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.formationActionDropDownButton.Margin = new System.Windows.Forms.Padding(5, 1, 250, 1);
            this.formationActionDropDownButton.Name = "formationActionDropDownButton";
            this.formationActionDropDownButton.Size = new System.Drawing.Size(181, 23);
            this.formationActionDropDownButton.Text = "Choose a Groupformations Action";
            // 
            // itemsFormation
            // 
            this.itemsFormation.DataPropertyName = "Text";
            this.itemsFormation.IncrementalSearchEnabled = true;
            this.itemsFormation.LeftMargin = 3;
            this.itemsFormation.ParentColumn = null;
            // 
            // TreeViewAdvControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.formationTreeView);
            this.Location = new System.Drawing.Point(0, 25);
            this.Name = "TreeViewAdvControl";
            this.Size = new System.Drawing.Size(678, 1025);
            this.formationActionMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private Aga.Controls.Tree.TreeViewAdv formationTreeView;
        private System.Windows.Forms.ContextMenuStrip formationActionMenuStrip;
        internal System.Windows.Forms.ToolStripMenuItem exportFormationListToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem extractAllToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem editFormationToolStripMenuItem;
        internal System.Windows.Forms.ToolStripDropDownButton formationActionDropDownButton;
        private Aga.Controls.Tree.NodeControls.NodeTextBox itemsFormation;
    }
}
