/*
 * Shows one formation list in an editable, filterable grid and writes each edit back into the
 * list. Open builds a DataTable with one row per formation in list order, binds it to the grid,
 * and listens for cell changes. Each cell change finds the formation at the same position and has
 * FormationWrite build a replacement, which Groupformations.ReplaceFormation swaps in. The clone,
 * delete and block-editing buttons run modal dialogs, and any new list they return goes through
 * TakeFormationsList, which calls Open again. Position in the table, counted from 1, is the only
 * link between a row and its formation, so table rows must stay in list order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Text;
using DataGridViewAutoFilter;

#pragma warning disable IDE1006
#pragma warning disable CS0108
#pragma warning disable RCS1213
#pragma warning disable IDE0060


namespace ETW_Formations_Extractor
{
    /// <summary>
    /// A user control that holds one Groupformations and the list being edited, and rebuilds its
    /// grid whenever that list is replaced.
    /// </summary>
    public class FormationsListEditorControl : UserControl
    {
        /// <summary>
        /// Holds the table so the BindingSource can find it by the table name that Open gives it.
        /// </summary>
        private DataSet currentDataSet;

        /// <summary>
        /// Has one row per formation in list order, so a row's index in this table plus one is that
        /// formation's position in the list.
        /// </summary>
        private DataTable currentDataTable;

        /// <summary>
        /// Receives every ReplaceFormation and OnModified call made by this control.
        /// </summary>
        private Groupformations instanceOfGroupformations;

        /// <summary>
        /// Swapped for the list returned by ReplaceFormation after each cell edit, and for a
        /// dialog's list when TakeFormationsList accepts it.
        /// </summary>
        private FormationsList instanceOfFormationsList;

        public FormationsList InstanceOfFormationsList
        {
            get { return instanceOfFormationsList; }
        }

        /// <summary>
        /// The three dialogs are created once, opened again for each use, and disposed in Dispose.
        /// </summary>
        private CloneFormationInputForm cloneFormationInput = new CloneFormationInputForm();

        private DeleteFormationInputForm deleteFormationInput = new DeleteFormationInputForm();

        private FormationBlocksListForm formationBlocksListForm = new FormationBlocksListForm();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves the grid empty, and the toolbar buttons stay disabled until Open enables them.
        /// </summary>
        public FormationsListEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first because Open uses the grid and the options menu item
        /// it creates.
        /// </summary>
        internal FormationsListEditorControl(Groupformations groupformations, FormationsList formationsList)
        {
            InitializeComponent();
            Open(groupformations, formationsList);
        }

        /// <summary>
        /// Rebuilds the table, the grid columns and the binding from scratch, so calling it again
        /// with a new list fully replaces what is shown.
        /// </summary>
        internal void Open(Groupformations groupformations, FormationsList formationsList)
        {
            // The old binding is dropped before the columns are cleared. The ColumnChanged handler
            // also checks for a bound source.
            dataGridView.DataSource = null;

            this.dataGridView.Columns.Clear();

            instanceOfGroupformations = groupformations;

            instanceOfFormationsList = formationsList;

            // The table name built here must match the data member passed to the BindingSource at
            // the end of Open.
            currentDataSet = new DataSet(groupformations.Filepath + "_DataSet");

            currentDataTable = new DataTable(groupformations.Filepath + "_DataTable");

            string dataGridViewColumnName = "#";

            // Hidden "#" column. It is column 0 in both the table and the grid, so every other
            // column is shifted by one index: the grid's column 1 is "Formation Number".
            currentDataTable.Columns.Add(new DataColumn(dataGridViewColumnName, Type.GetType("System.UInt32")));

            DataGridViewTextBoxColumn dataGridViewTextBoxColumnHash = new DataGridViewTextBoxColumn();

            dataGridViewTextBoxColumnHash.DataPropertyName = "#";

            dataGridViewTextBoxColumnHash.Visible = false;

            this.dataGridView.Columns.Add(dataGridViewTextBoxColumnHash);

            // The column order here must match AssignFieldIndex, and each DataType must match the
            // cast in currentDataTable_ColumnChanged: Single for priority, String for the name,
            // UInt32 for the rest.
            for (int i = 0; i < 9; i++)
            {
                if (i == 0) dataGridViewColumnName = "Formation Number";
                if (i == 1) dataGridViewColumnName = "Formation Name";
                if (i == 2) dataGridViewColumnName = "AI priority";
                if (i == 3) dataGridViewColumnName = "Formation Type";
                if (i == 4) dataGridViewColumnName = "Artillery Units Count";
                if (i == 5) dataGridViewColumnName = "Cavalry Units Count";
                if (i == 6) dataGridViewColumnName = "Infantry Units Count";
                if (i == 7) dataGridViewColumnName = "Allowed Factions Count";
                if (i == 8) dataGridViewColumnName = "Blocks Count";

                DataColumn dataColumn = new DataColumn(dataGridViewColumnName);

                if (i == 0) dataColumn.DataType = Type.GetType("System.UInt32");
                if (i == 1) dataColumn.DataType = Type.GetType("System.String");
                if (i == 2) dataColumn.DataType = Type.GetType("System.Single");
                if (i == 3) dataColumn.DataType = Type.GetType("System.UInt32");
                if (i == 4) dataColumn.DataType = Type.GetType("System.UInt32");
                if (i == 5) dataColumn.DataType = Type.GetType("System.UInt32");
                if (i == 6) dataColumn.DataType = Type.GetType("System.UInt32");
                if (i == 7) dataColumn.DataType = Type.GetType("System.UInt32");
                if (i == 8) dataColumn.DataType = Type.GetType("System.UInt32");

                currentDataTable.Columns.Add(dataColumn);

                // The auto-filter column adds a filter drop-down to its header. Sorting or
                // filtering changes grid order but not table order, and the table order is what
                // the write-back code uses.
                DataGridViewColumn column = new DataGridViewAutoFilterTextBoxColumn();

                column.DataPropertyName = dataGridViewColumnName;

                column.HeaderText = dataGridViewColumnName;

                this.dataGridView.Columns.Add(column);

            }

            this.currentDataSet.Tables.Add(currentDataTable);

            // Numbers start at 1, so the first formation shows as 1.
            int formationNumberInList = 0;

            foreach (Formation formation in formationsList)
            {
                // A row is detached until Rows.Add, and the handler is not attached yet anyway, so
                // filling rows writes nothing back.
                DataRow dataRow = currentDataTable.NewRow();

                formationNumberInList = formationNumberInList + 1;

                dataRow["Formation Number"] = formationNumberInList;

                dataRow["Formation Name"] = formation.FormationName;

                dataRow["AI priority"] = formation.FormationPriority;

                dataRow["Formation Type"] = formation.FormationType;

                dataRow["Artillery Units Count"] = formation.CountArtillery;

                dataRow["Cavalry Units Count"] = formation.CountCavalry;

                dataRow["Infantry Units Count"] = formation.CountInfantry;

                dataRow["Allowed Factions Count"] = formation.AllowedFactionsCount;

                dataRow["Blocks Count"] = formation.FormationBlocksCount;

                currentDataTable.Rows.Add(dataRow);
            }

            dataGridView.DataSource = new BindingSource(currentDataSet, groupformations.Filepath + "_DataTable");

            // When the row-header option is on, the number is drawn in the row header by
            // dataGridView_CellPainting, so its own column is hidden.
            dataGridView.Columns[1].Visible = !useFirstColumnAsRowHeaderToolStripMenuItem.Checked;

            this.cloneFormationButton.Enabled = true;

            this.deleteFormationButton.Enabled = true;

            this.editBlocksButton.Enabled = true;

            this.dataGridView.Visible = true;

            // Only hidden here; nothing in this control shows it.
            this.unsupportedFormationErrorTextBox.Visible = false;

            // Attached after the rows are filled so loading does not trigger write-back. Each Open
            // attaches to a fresh table, so there is one handler per table.
            this.currentDataTable.ColumnChanged += new DataColumnChangeEventHandler(this.currentDataTable_ColumnChanged);
        }

        /// <summary>
        /// Writes a cell edit back into the list. It finds the formation at the row's position,
        /// takes the new value for the edited field and keeps the formation's current values for
        /// the rest, then passes all of them to ReplaceData.
        /// </summary>
        private void currentDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            object value = e.ProposedValue;
            
            // Edits to a row that is not yet added, made while no data source is bound, or that
            // clear a cell, are not written back to the list.
            if (this.dataGridView.DataSource != null && e.Row.RowState != DataRowState.Detached && value != DBNull.Value)
            {
                // A result of 0 is returned for "Formation Number" and for any name not in the
                // switch, such as "#", so those columns are never written back.
                int associatedFormationNumber, columnIndex = AssignFieldIndex(e.Column.ColumnName);

                // Indices 7 and 8 pass this test but match no branch below, so every field is then
                // taken from the existing formation.
                if (columnIndex > 0)
                {
                    Formation editedFormation;

                    int formationNumber;

                    string formationName;

                    float formationPriority;

                    uint formationType, countArtillery, countCavalry, countInfantry;

                    int currentFormationNumberInList = 0;

                    // Counts positions from 1 until the count equals the edited row's table index
                    // plus one. For example, the third table row has index 2, so it matches the
                    // third formation.
                    foreach (Formation formation in instanceOfFormationsList)
                    {
                        currentFormationNumberInList++;

                        associatedFormationNumber = GetRowIndex(e.Row) + 1;

                        if (associatedFormationNumber == currentFormationNumberInList)
                        {
                            editedFormation = formation;

                            // The unboxing casts only succeed because the DataTable column types
                            // are exactly String, Single and UInt32.
                            if (columnIndex == 1) formationName = (string)value; else formationName = editedFormation.FormationName;

                            if (columnIndex == 2) formationPriority = (float)value; else formationPriority = editedFormation.FormationPriority;

                            if (columnIndex == 3) formationType = (uint)value; else formationType = editedFormation.FormationType;

                            if (columnIndex == 4) countArtillery = (uint)value; else countArtillery = editedFormation.CountArtillery;

                            if (columnIndex == 5) countCavalry = (uint)value; else countCavalry = editedFormation.CountCavalry;

                            if (columnIndex == 6) countInfantry = (uint)value; else countInfantry = editedFormation.CountInfantry;

                            formationNumber = currentFormationNumberInList;

                            // The list returned by ReplaceData becomes the held list.
                            instanceOfFormationsList = ReplaceData(formationName, formationPriority, formationType, countArtillery, countCavalry, countInfantry, editedFormation, formationNumber);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Maps a column name to its position after "#", using the order Open created the columns
        /// in. Unknown names give 0, which the caller ignores.
        /// </summary>
        private int AssignFieldIndex(string uniqueColumnName)
        {
            int columnIndex = 0;

            switch (uniqueColumnName)
            {
                case "Formation Number": columnIndex = 0; break;
                case "Formation Name": columnIndex = 1; break;
                case "AI priority": columnIndex = 2; break;
                case "Formation Type": columnIndex = 3; break;
                case "Artillery Units Count": columnIndex = 4; break;
                case "Cavalry Units Count": columnIndex = 5; break;
                case "Infantry Units Count": columnIndex = 6; break;
                case "Allowed Factions Count": columnIndex = 7; break;
                case "Blocks Count": columnIndex = 8; break;
                default: break;
            }

            return columnIndex;
        }

        private static int GetRowIndex(DataRow dataRow)
        {
            // Uses the row's position in its table, not in the sorted or filtered grid. A row not
            // in the table gives -1.
            return dataRow.Table.Rows.IndexOf(dataRow);
        }

        /// <summary>
        /// Builds the replacement with FormationWrite, keeping the old formation's factions and
        /// blocks. It passes the list's count and the 1-based position to ReplaceFormation, marks
        /// the owner modified, and returns the new list.
        /// </summary>
        private FormationsList ReplaceData(string formationName, float formationPriority, uint formationType, uint countArtillery, uint countCavalry, uint countInfantry, Formation oldFormation, int formationNumber)
        {
            FormationWrite data = new FormationWrite(formationName, formationPriority, formationType, countArtillery, countCavalry, countInfantry, oldFormation.AllowedFactionsCount, oldFormation.AllowedFactions, oldFormation.FormationBlocksCount, oldFormation.FormationBlocksList, oldFormation);

            instanceOfFormationsList = instanceOfGroupformations.ReplaceFormation(data.NewFormation, instanceOfFormationsList, instanceOfFormationsList.Cast<Formation>().Count(), formationNumber);

            instanceOfGroupformations.OnModified();

            return instanceOfFormationsList;
        }

        /// <summary>
        /// Draws the formation number as text in each data row's header cell when the row-header
        /// option is checked. The check against the BindingSource count skips any row index the
        /// bound view does not hold.
        /// </summary>
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (this.useFirstColumnAsRowHeaderToolStripMenuItem.Checked && e.ColumnIndex == -1 && e.RowIndex > -1 && e.RowIndex < (this.dataGridView.DataSource as BindingSource).Count)
            {
                e.PaintBackground(e.ClipBounds, false);

                // Read through the BindingSource so a sorted or filtered view shows its own row's
                // number. Index 1 is the table column "Formation Number".
                string s = ((this.dataGridView.DataSource as BindingSource)[e.RowIndex] as DataRowView)[1].ToString();

                // Half the spare height, used to centre the text vertically. For example, a
                // 22-pixel cell with a 13-pixel font gives 4.5, so inflating by -4.5 leaves a
                // 13-pixel band in the middle.
                float gap = Convert.ToSingle(e.CellBounds.Height - this.dataGridView.DefaultCellStyle.Font.Height) / 2;

                RectangleF newBounds = e.CellBounds;

                newBounds.Inflate(0, -gap);

                // A 5-pixel inset from the left edge of the header.
                newBounds.X += 5; newBounds.Width -= 5;

                e.Graphics.DrawString(s, this.dataGridView.DefaultCellStyle.Font, Brushes.Black, newBounds);

                // Stops the grid from painting its default header over the text.
                e.Handled = true;
            }

        }

        /// <summary>
        /// Keeps the number column hidden whenever the header draws the number, then saves the
        /// application's default settings.
        /// </summary>
        private void useFirstColumnAsRowHeaderToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            this.dataGridView.Columns[1].Visible = !useFirstColumnAsRowHeaderToolStripMenuItem.Checked;

            ETW_Formations_Extractor.Properties.Settings.Default.Save();
        }

        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // After each binding, columns are resized to fit all cells, and pending window
            // messages are processed so the grid repaints at once.
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            this.dataGridView.Refresh();

            Application.DoEvents();
        }

        /// <summary>
        /// Each action needs exactly one target, so the buttons are enabled only for one selected
        /// row or one selected cell.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            this.cloneFormationButton.Enabled = dataGridView.SelectedRows.Count == 1 || dataGridView.SelectedCells.Count == 1;

            this.deleteFormationButton.Enabled = dataGridView.SelectedRows.Count == 1 || dataGridView.SelectedCells.Count == 1;

            this.editBlocksButton.Enabled = dataGridView.SelectedRows.Count == 1 || dataGridView.SelectedCells.Count == 1;
        }

        /// <summary>
        /// The dialog is opened with the current owner and list and shown modally. Its
        /// CloneFormation result is then passed to TakeFormationsList, which ignores an unchanged
        /// list.
        /// </summary>
        private void cloneFormationButton_Click(object sender, EventArgs e)
        {
            this.cloneFormationInput.Open(instanceOfGroupformations, instanceOfFormationsList);

            this.cloneFormationInput.ShowDialog();

            TakeFormationsList(this.cloneFormationInput.CloneFormation(instanceOfGroupformations, instanceOfFormationsList));
        }

        /// <summary>
        /// Works the same way as cloning, using DeleteFormation's result.
        /// </summary>
        private void deleteFormationButton_Click(object sender, EventArgs e)
        {
            this.deleteFormationInput.Open(instanceOfGroupformations, instanceOfFormationsList);

            this.deleteFormationInput.ShowDialog();

            TakeFormationsList(this.deleteFormationInput.DeleteFormation(instanceOfGroupformations, instanceOfFormationsList));
        }

        /// <summary>
        /// Opens the blocks dialog for the selected formation. If that dialog returns a formation,
        /// it replaces the original at the same position.
        /// </summary>
        private void editBlocksButton_Click(object sender, EventArgs e)
        {
            // Uses the selected row when there is one; otherwise it uses the row of the single
            // selected cell, which the enabling rule guarantees.
            int selectedRowIndex = dataGridView.SelectedRows.Count == 1 ? dataGridView.SelectedRows[0].Index : dataGridView.SelectedCells[0].RowIndex;

            // Maps the grid row to its table row through DataBoundItem, so a sorted or filtered
            // grid still finds the right formation.
            int rowIndex = currentDataTable.Rows.IndexOf((dataGridView.Rows[selectedRowIndex].DataBoundItem as DataRowView).Row);

            int associatedFormationNumber = rowIndex + 1;

            Formation formationDataToWrite;

            Formation selectedFormation = null;

            int currentFormationNumberInList = 0;

            // This value is always overwritten whenever selectedFormation is set, so it is only a
            // placeholder.
            int selectedFormationNumber = currentFormationNumberInList + 1;

            foreach (Formation formation in instanceOfFormationsList)
            {
                currentFormationNumberInList++;

                if (associatedFormationNumber == currentFormationNumberInList)
                {
                    formationDataToWrite = formation;

                    formationBlocksListForm.Open(instanceOfGroupformations, formationDataToWrite);

                    formationBlocksListForm.ShowDialog();

                    selectedFormation = formationBlocksListForm.FormationSelected;

                    selectedFormationNumber = currentFormationNumberInList;

                    break;
                }
            }

            // A null FormationSelected means the dialog gave no formation, and nothing is
            // replaced.
            if (selectedFormation != null)
            {
                TakeFormationsList(instanceOfGroupformations.ReplaceFormation(selectedFormation, instanceOfFormationsList, instanceOfFormationsList.Cast<Formation>().Count(), selectedFormationNumber));
            }
        }

        /// <summary>
        /// A list other than the one held, as a dialog returns after OK, replaces it, is shown in
        /// the grid and marks the file modified; Cancel returns the held list and changes nothing.
        /// </summary>
        private void TakeFormationsList(FormationsList formationsList)
        {
            if (formationsList == instanceOfFormationsList)
                return;

            // Rebuilds the grid from the accepted list before the owner is marked modified.
            Open(instanceOfGroupformations, formationsList);

            instanceOfGroupformations.OnModified();
        }

        /// <summary>
        /// Also disposes the three dialogs this control created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                cloneFormationInput.Dispose();
                deleteFormationInput.Dispose();
                formationBlocksListForm.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormationsListEditorControl));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.cloneFormationButton = new System.Windows.Forms.ToolStripButton();
            this.deleteFormationButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.useFirstColumnAsRowHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editBlocksButton = new System.Windows.Forms.ToolStripButton();
            this.unsupportedFormationErrorTextBox = new System.Windows.Forms.TextBox();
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
            this.dataGridView.Size = new System.Drawing.Size(1090, 750);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.VirtualMode = true;
            this.dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            this.dataGridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView_DataBindingComplete);
            this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cloneFormationButton,
            this.deleteFormationButton,
            this.toolStripSeparator1,
            this.editBlocksButton,
            this.toolStripSeparator2,
            this.toolStripDropDownButton1});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1090, 25);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip";
            // 
            // cloneFormationButton
            // 
            this.cloneFormationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cloneFormationButton.Enabled = false;
            this.cloneFormationButton.Image = ((System.Drawing.Image)(resources.GetObject("cloneFormationButton.Image")));
            this.cloneFormationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cloneFormationButton.Name = "cloneFormationButton";
            this.cloneFormationButton.Size = new System.Drawing.Size(89, 22);
            this.cloneFormationButton.Text = "Clone Formation";
            this.cloneFormationButton.ToolTipText = "Copy Formation, and Insert It At The Position";
            this.cloneFormationButton.Click += new System.EventHandler(this.cloneFormationButton_Click);
            // 
            // deleteFormationButton
            // 
            this.deleteFormationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.deleteFormationButton.Enabled = false;
            this.deleteFormationButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteFormationButton.Image")));
            this.deleteFormationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteFormationButton.Name = "deleteFormationButton";
            this.deleteFormationButton.Size = new System.Drawing.Size(93, 22);
            this.deleteFormationButton.Text = "Delete Formation";
            this.deleteFormationButton.ToolTipText = "Delete formation";
            this.deleteFormationButton.Click += new System.EventHandler(this.deleteFormationButton_Click);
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // editBlocksButton
            // 
            this.editBlocksButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.editBlocksButton.Enabled = false;
            this.editBlocksButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editBlocksButton.Name = "editBlocksButton";
            this.editBlocksButton.Size = new System.Drawing.Size(105, 22);
            this.editBlocksButton.Text = "Edit Blocks Window ";
            this.editBlocksButton.Click += new System.EventHandler(this.editBlocksButton_Click);
            // 
            // unsupportedFormationErrorTextBox
            // 
            this.unsupportedFormationErrorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.unsupportedFormationErrorTextBox.Location = new System.Drawing.Point(0, 28);
            this.unsupportedFormationErrorTextBox.Multiline = true;
            this.unsupportedFormationErrorTextBox.Name = "unsupportedFormationErrorTextBox";
            this.unsupportedFormationErrorTextBox.ReadOnly = true;
            this.unsupportedFormationErrorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.unsupportedFormationErrorTextBox.Size = new System.Drawing.Size(1090, 723);
            this.unsupportedFormationErrorTextBox.TabIndex = 3;
            this.unsupportedFormationErrorTextBox.Visible = false;
            // 
            // FormationsListEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.unsupportedFormationErrorTextBox);
            this.Location = new System.Drawing.Point(0, 25);
            this.Name = "FormationsListEditorControl";
            this.Size = new System.Drawing.Size(1090, 775);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        /// <summary>
        /// Controls created and wired by InitializeComponent.
        /// </summary>
        private DataGridView dataGridView;
        private ToolStrip toolStrip;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem useFirstColumnAsRowHeaderToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private TextBox unsupportedFormationErrorTextBox;
        private ToolStripButton cloneFormationButton;
        private ToolStripButton deleteFormationButton;
        private ToolStripButton editBlocksButton;
        private ToolStripSeparator toolStripSeparator1;
    }

    #region FormationWrite
    /// <summary>
    /// Builds a new Formation by copying an old one and then overwriting only the fields whose new
    /// values differ from the old ones.
    /// </summary>
    internal class FormationWrite
    {
        private Formation newFormation;

        public Formation NewFormation
        {
            get { return newFormation; }
        }

        public FormationWrite(string formationName, float formationPriority, uint formationType, uint countArtillery, uint countCavalry, uint countInfantry, uint allowedFactionsCount, AllowedFactions allowedFactions, uint formationBlocksCount, FormationBlocks formationBlocksList, Formation oldFormation)
        {

            // Each of the old formation's values is passed to the constructor, so the new
            // formation starts identical before any overwrite.
            newFormation = new Formation(oldFormation.FormationName, oldFormation.FormationPriority, oldFormation.FormationType, oldFormation.CountArtillery, oldFormation.CountCavalry, oldFormation.CountInfantry, oldFormation.AllowedFactionsCount, oldFormation.AllowedFactions, oldFormation.FormationBlocksCount, oldFormation.FormationBlocksList);

            // Each field is written only when it differs, so an unchanged value leaves the copied
            // one in place.
            if (oldFormation.FormationName != formationName) this.WriteFormationName(formationName, newFormation);

            if (oldFormation.FormationPriority != formationPriority) this.WriteFormationPriority(formationPriority, newFormation);

            if (oldFormation.FormationType != formationType) this.WriteFormationType(formationType, newFormation);

            if (oldFormation.CountArtillery != countArtillery) this.WriteCountArtillery(countArtillery, newFormation);

            if (oldFormation.CountCavalry != countCavalry) this.WriteCountCavalry(countCavalry, newFormation);

            if (oldFormation.CountInfantry != countInfantry) this.WriteCountInfantry(countInfantry, newFormation);

            if (oldFormation.AllowedFactionsCount != allowedFactionsCount) this.WriteAllowedFactionsCount(allowedFactionsCount, newFormation);

            if (oldFormation.AllowedFactions != allowedFactions) this.WriteAllowedFactions(allowedFactions, newFormation);

            if (oldFormation.FormationBlocksCount != formationBlocksCount) this.WriteFormationBlocksCount(formationBlocksCount, newFormation);

            if (oldFormation.FormationBlocksList != formationBlocksList) this.WriteFormationBlocksList(formationBlocksList, newFormation);
        }


        /// <summary>
        /// These helpers assign the Formation's fields directly rather than through its read-only
        /// properties.
        /// </summary>
        private void WriteFormationName(string formationName, Formation newFormation)
        {
            newFormation.formationName = formationName;
        }

        private void WriteFormationPriority(float formationPriority, Formation newFormation)
        {
            newFormation.formationPriority = formationPriority;
        }

        private void WriteFormationType(uint formationType, Formation newFormation)
        {
            newFormation.formationType = formationType;
        }

        private void WriteCountArtillery(uint countArtillery, Formation newFormation)
        {
            newFormation.countArtillery = countArtillery;
        }

        private void WriteCountCavalry(uint countCavalry, Formation newFormation)
        {
            newFormation.countCavalry = countCavalry;
        }

        private void WriteCountInfantry(uint countInfantry, Formation newFormation)
        {
            newFormation.countInfantry = countInfantry;
        }


        private void WriteAllowedFactionsCount(uint allowedFactionsCount, Formation newFormation)
        {
            newFormation.allowedFactionsCount = allowedFactionsCount;
        }

        private void WriteAllowedFactions(AllowedFactions allowedFactions, Formation newFormation)
        {
            newFormation.allowedFactions = allowedFactions;
        }


        private void WriteFormationBlocksCount(uint formationBlocksCount, Formation newFormation)
        {
            newFormation.formationBlocksCount = formationBlocksCount;
        }

        private void WriteFormationBlocksList(FormationBlocks formationBlocksList, Formation newFormation)
        {
            newFormation.formationBlocksList = formationBlocksList;
        }
    }
    #endregion

}
