/*
 * Shows a formation block's allowed units in a grid and writes edits of a unit's code number or
 * priority back through the block. Open builds a data table with one row per unit, in list order,
 * maps each code to a category name and binds the grid to that table through a binding source. A
 * column-change handler on the table finds the edited unit by its row's position and has the block
 * replace it, keeping the returned list as the current one. Adding and deleting go through modal
 * dialogs, after which Open runs again so the table, count and buttons match the new list. An
 * option draws the order number in the row headers instead of showing its column.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ETW_Formations_Extractor
{
    public partial class AllowedUnitEditorControl : UserControl
    {
        #region Public Constructors (2) 

        /// <summary>
        /// Leaves the grid unbound and both unit buttons disabled, as InitializeComponent sets
        /// them, until Open is called.
        /// </summary>
        public AllowedUnitEditorControl() { InitializeComponent(); }
        internal AllowedUnitEditorControl(FormationBlock block, AllowedUnits allowedUnits)
        {
            // InitializeComponent must run first, because Open uses the grid, the option menu item
            // and the buttons it creates.
            InitializeComponent();
            Open( block, allowedUnits);
        }

        #endregion Public Constructors 

        #region Internal Methods (1) 

        /// <summary>
        /// Rebuilds the table, its columns and the binding from the given block and list. The grid's
        /// columns are cleared first, so every call shows one set.
        /// </summary>
        internal void Open(FormationBlock block, AllowedUnits allowedUnits)
        {
            DataRow allowedUnitDataRow;
            // Clearing the data source first detaches the previous table before its grid columns
            // are removed.
            dataGridView.DataSource = null;            
            dataGridView.Columns.Clear();
            instanceOfFormationBlock = block;
            instanceOfAllowedUnits = allowedUnits;
            // The count is the number of units in the list, not the block's stored count.
            allowedUnitsCount = allowedUnits.Cast<AllowedUnit>().Count();
            // The data set and the table are both named after the block number. The table name
            // must match the data member given to the binding source near the end, or the grid
            // does not bind to this table.
            currentDataSet = new DataSet(block.BlockNumber + "_Block_Units_DataSet");
            currentDataTable = new DataTable(block.BlockNumber + "_Block_Units_DataTable");
            string columnName = "#";
            // The hidden "#" column is never filled, so it stays DBNull in every row. It still
            // takes table index 0, which puts the order number at table index 1 and at grid column
            // 1.
            currentDataTable.Columns.Add(new DataColumn(columnName, System.Type.GetType("System.UInt32")));
            var proposedColumn0 = new DataGridViewTextBoxColumn();
            proposedColumn0.DataPropertyName = "#";
            proposedColumn0.Visible = false;
            dataGridView.Columns.Add(proposedColumn0);
            // Each pass names one of four columns and gives it a type: order number and code
            // number as UInt32, name as String, priority as Single. The change handler relies on
            // these types when it unboxes edited values to uint and float.
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                    columnName = "Unit Category Order Number";
                if (i == 1)
                    columnName = "Unit Category ETW Code Number";
                if (i == 2)
                    columnName = "Unit Category Name";
                if (i == 3)
                    columnName = "Unit Category Priority";
                var dataColumn = new DataColumn(columnName);
                if (i == 0)
                    dataColumn.DataType = System.Type.GetType("System.UInt32");
                if (i == 1)
                    dataColumn.DataType = System.Type.GetType("System.UInt32");
                if (i == 2)
                    dataColumn.DataType = System.Type.GetType("System.String");
                if (i == 3)
                    dataColumn.DataType = System.Type.GetType("System.Single");
                currentDataTable.Columns.Add(dataColumn);
                // Each visible column uses the auto-filter column type and binds to the data
                // column of the same name.
                var proposedColumn = new DataGridViewAutoFilter.DataGridViewAutoFilterTextBoxColumn();
                proposedColumn.DataPropertyName = columnName;
                proposedColumn.HeaderText = columnName;                
                dataGridView.Columns.Add(proposedColumn);                
            }            
            currentDataSet.Tables.Add(currentDataTable);
            // Rows are added in list order with a 1-based order number, so the third unit gets 3.
            // This is what lets the change handler find a unit from its row's table index.
            int allowedUnitOrderNumber = 0;
            foreach (AllowedUnit allowedUnit in allowedUnits)
            {
                allowedUnitDataRow = currentDataTable.NewRow();
                allowedUnitOrderNumber++;
                // A code with no case below, such as 45 or anything above 46, keeps this default
                // name, trailing space included. At most one case matches, since each one tests a
                // different value.
                string unitCategoryName = "nobody ";
                if (allowedUnit.UnitClassID == 0)
                    unitCategoryName = ("artillery_fixed");
                if (allowedUnit.UnitClassID == 1)
                    unitCategoryName = ("artillery_foot");
                if (allowedUnit.UnitClassID == 2)
                    unitCategoryName = ("artillery_horse");
                if (allowedUnit.UnitClassID == 3)
                    unitCategoryName = ("cavalry_camels");
                if (allowedUnit.UnitClassID == 4)
                    unitCategoryName = ("cavalry_heavy");
                if (allowedUnit.UnitClassID == 5)
                    unitCategoryName = ("cavalry_irregular");
                if (allowedUnit.UnitClassID == 6)
                    unitCategoryName = ("cavalry_lancers");
                if (allowedUnit.UnitClassID == 7)
                    unitCategoryName = ("cavalry_light");
                if (allowedUnit.UnitClassID == 8)
                    unitCategoryName = ("cavalry_missile");
                if (allowedUnit.UnitClassID == 9)
                    unitCategoryName = ("cavalry_standard");
                if (allowedUnit.UnitClassID == 10)
                    unitCategoryName = ("dragoons");
                if (allowedUnit.UnitClassID == 11)
                    unitCategoryName = ("elephants");
                if (allowedUnit.UnitClassID == 12)
                    unitCategoryName = ("general");
                if (allowedUnit.UnitClassID == 13)
                    unitCategoryName = ("infantry_berserker");
                if (allowedUnit.UnitClassID == 14)
                    unitCategoryName = ("infantry_elite");
                if (allowedUnit.UnitClassID == 15)
                    unitCategoryName = ("infantry_grenadiers");
                if (allowedUnit.UnitClassID == 16)
                    unitCategoryName = ("infantry_irregulars");
                if (allowedUnit.UnitClassID == 17)
                    unitCategoryName = ("infantry_light");
                if (allowedUnit.UnitClassID == 18)
                    unitCategoryName = ("infantry_line");
                if (allowedUnit.UnitClassID == 19)
                    unitCategoryName = ("infantry_melee");
                if (allowedUnit.UnitClassID == 20)
                    unitCategoryName = ("infantry_militia");
                if (allowedUnit.UnitClassID == 21)
                    unitCategoryName = ("infantry_mob");
                if (allowedUnit.UnitClassID == 22)
                    unitCategoryName = ("infantry_skirmishers");
                if (allowedUnit.UnitClassID == 23)
                    unitCategoryName = ("naval_admiral");
                if (allowedUnit.UnitClassID == 24)
                    unitCategoryName = ("naval_bomb_ketch");
                if (allowedUnit.UnitClassID == 25)
                    unitCategoryName = ("naval_brig");
                if (allowedUnit.UnitClassID == 26)
                    unitCategoryName = ("naval_dhow");
                if (allowedUnit.UnitClassID == 27)
                    unitCategoryName = ("naval_fifth_rate");
                if (allowedUnit.UnitClassID == 28)
                    unitCategoryName = ("naval_first_rate");
                if (allowedUnit.UnitClassID == 29)
                    unitCategoryName = ("naval_fourth_rate");
                if (allowedUnit.UnitClassID == 30)
                    unitCategoryName = ("naval_galleon");
                if (allowedUnit.UnitClassID == 31)
                    unitCategoryName = ("naval_heavy_galley");
                if (allowedUnit.UnitClassID == 32)
                    unitCategoryName = ("naval_indiaman");
                if (allowedUnit.UnitClassID == 33)
                    unitCategoryName = ("naval_light_galley");
                if (allowedUnit.UnitClassID == 34)
                    unitCategoryName = ("naval_lugger");
                if (allowedUnit.UnitClassID == 35)
                    unitCategoryName = ("naval_medium_galley");
                if (allowedUnit.UnitClassID == 36)
                    unitCategoryName = ("naval_over_first_rate");
                if (allowedUnit.UnitClassID == 37)
                    unitCategoryName = ("naval_razee");
                if (allowedUnit.UnitClassID == 38)
                    unitCategoryName = ("naval_rocket_ship");
                if (allowedUnit.UnitClassID == 39)
                    unitCategoryName = ("naval_second_rate");
                if (allowedUnit.UnitClassID == 40)
                    unitCategoryName = ("naval_sixth_rate");
                if (allowedUnit.UnitClassID == 41)
                    unitCategoryName = ("naval_sloop");
                if (allowedUnit.UnitClassID == 42)
                    unitCategoryName = ("naval_steam_ship");
                if (allowedUnit.UnitClassID == 43)
                    unitCategoryName = ("naval_third_rate");
                if (allowedUnit.UnitClassID == 44)
                    unitCategoryName = ("naval_xebec");
                if (allowedUnit.UnitClassID == 46)
                    unitCategoryName = ("any");
                allowedUnitDataRow["Unit Category Order Number"] = allowedUnitOrderNumber;
                allowedUnitDataRow["Unit Category ETW Code Number"] = allowedUnit.UnitClassID;
                allowedUnitDataRow["Unit Category Name"] = unitCategoryName;
                allowedUnitDataRow["Unit Category Priority"] = allowedUnit.UnitPriority;
                currentDataTable.Rows.Add(allowedUnitDataRow);
            }
            // The data member is the table name built above, so the grid shows currentDataTable.
            dataGridView.DataSource = new BindingSource(currentDataSet, block.BlockNumber + "_Block_Units_DataTable");                        
            // Grid column 1 is the order number column, hidden while the row headers show it
            // instead.
            dataGridView.Columns[1].Visible = !useFirstColumnAsRowHeaderToolStripMenuItem.Checked;
            // Both buttons are enabled after every Open, and later selection changes may disable
            // them again.
            addUnitButton.Enabled = true;
            deleteUnitButton.Enabled = true;
            dataGridView.Visible = true;
            unsupportedAllowedUnitErrorTextBox.Visible = false;
            // The handler is attached to the newly built table only after the table is filled and
            // bound.
            currentDataTable.ColumnChanged += new DataColumnChangeEventHandler(currentDataTable_ColumnChanged);
        }

#endregion Internal Methods 

        #region Private Methods (10) 

        private void addUnitButton_Click(object sender, EventArgs e)
        {
            // The dialog receives the current block and list before it is shown modally, and
            // ShowDialog returns only when the dialog closes.
            addAllowedUnitInput.Open(instanceOfFormationBlock, instanceOfAllowedUnits);
            addAllowedUnitInput.ShowDialog();
            // The dialog adds a unit only after OK. Reopening shows the list as it now is and
            // counts it again.
            instanceOfAllowedUnits = addAllowedUnitInput.AddAllowedUnit( instanceOfFormationBlock, instanceOfAllowedUnits);
            Open(instanceOfFormationBlock, instanceOfAllowedUnits);
        }


        /// <summary>
        /// Writes an edited code number or priority cell back: it finds the unit whose order number
        /// equals the row's table index plus one, keeps that unit's other field, and stores the
        /// list the block returns.
        /// </summary>
        private void currentDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            object changeItem = e.ProposedValue;
            // Changes raised while Open is filling the table are skipped because the grid's
            // DataSource is null until binding, and detached rows are not yet part of the table
            // and have no index. A cleared cell is not written back either.
            if (dataGridView.DataSource != null && e.Row.RowState != DataRowState.Detached && changeItem != DBNull.Value)
            {
                int rowNumber;
                // Only the code number and priority columns map to a field. Edits to the order
                // number or name return -1 and are not written back.
                int typeIndex =  AssignFieldIndex(e.Column.ColumnName);
                if (typeIndex != -1)
                {
                    AllowedUnit currentAllowedUnit;
                    uint unitClassID;
                    float unitPriority;
                    int allowedUnitOrderNumber = 0;
                    foreach (AllowedUnit allowedUnit in instanceOfAllowedUnits)
                    {
                        allowedUnitOrderNumber++;
                        // The row's position in the table is used, not its position in the grid's
                        // sorted or filtered view. It matches the list because rows were added in
                        // list order. Example: editing the second table row gives index 1, so
                        // rowNumber 2 selects the second unit.
                        rowNumber = GetRowIndex(e.Row) + 1;
                        if (rowNumber == allowedUnitOrderNumber)
                        {
                            currentAllowedUnit = allowedUnit;
                            // The edited field takes the proposed value, and the other field keeps
                            // the unit's current value. These casts unbox, so they hold only while
                            // the columns stay UInt32 and Single; any other type would throw
                            // InvalidCastException.
                            if (typeIndex == 0)
                                unitClassID = (uint)changeItem;
                            else
                                unitClassID = currentAllowedUnit.UnitClassID;
                            if (typeIndex == 1)
                                unitPriority = (float)changeItem;
                            else
                                unitPriority = currentAllowedUnit.UnitPriority;
                            // The 1-based order number is passed as the position to replace, so
                            // the first row replaces unit 1.
                            // The returned list replaces instanceOfAllowedUnits while the foreach
                            // is still walking the old instance; no further match is possible
                            // after this row, since only one order number equals rowNumber.
                            instanceOfAllowedUnits = ReplaceData(unitClassID, unitPriority, currentAllowedUnit, allowedUnitOrderNumber);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Maps a column name to the field it edits: 0 for the code number, 1 for the priority, and
        /// -1 for any other name.
        /// </summary>
        private int AssignFieldIndex(string uniqueColumnName)
        {
            int fieldIndex = -1;
            switch (uniqueColumnName)
            {
                case "Unit Category ETW Code Number":
                    fieldIndex = 0;
                    break;
                case "Unit Category Priority":
                    fieldIndex = 1;
                    break;
            }
            return fieldIndex;
        }


        /// <summary>
        /// Gives the row's position in its own table. IndexOf returns -1 for a row that is not in
        /// that table.
        /// </summary>
        private static int GetRowIndex(DataRow dataRow)
        {
            return dataRow.Table.Rows.IndexOf(dataRow);
        }


        /// <summary>
        /// Builds a unit from the old one with the new code and priority, asks the block to put it
        /// at position newUnitNumber, and returns the list the block gives back.
        /// </summary>
        private AllowedUnits ReplaceData(uint unitClassID, float unitPriority, AllowedUnit oldAllowedUnit, int newUnitNumber)
        {
            var newAllowedUnit = new AllowedUnitWrite(unitClassID, unitPriority, oldAllowedUnit);
            // The list's count is passed alongside the position so the replacement is made within
            // that many entries.
            AllowedUnits allowedUnits = instanceOfFormationBlock.ReplaceAllowedUnit(newAllowedUnit.NewAllowedUnit, instanceOfAllowedUnits, allowedUnitsCount, newUnitNumber);
            return allowedUnits;
        }


        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only row header cells, which have column index -1, of existing data rows are drawn
            // here. The column header row has row index -1, so the row test excludes it.
            if (useFirstColumnAsRowHeaderToolStripMenuItem.Checked && e.ColumnIndex == -1 && e.RowIndex > -1 && e.RowIndex < (dataGridView.DataSource as BindingSource).Count)
            {
                e.PaintBackground(e.ClipBounds, false);
                // Index 1 of the row view is the order number, because index 0 is the hidden "#"
                // column.
                string value = ((dataGridView.DataSource as BindingSource)[e.RowIndex] as DataRowView)[1].ToString();
                // The gap centres one line of text vertically. For a 22-pixel cell and a 13-pixel
                // font, gap is 4.5, and shrinking the rectangle by that much at top and bottom
                // leaves 13 pixels.
                float gap = (Convert.ToSingle(e.CellBounds.Height) - dataGridView.DefaultCellStyle.Font.Height) / 2;
                RectangleF rect = e.CellBounds;
                rect.Inflate(0, -gap);
                // Text starts 5 pixels in from the left, and the width shrinks by the same amount
                // so the right edge stays put.
                rect.X += 5;
                rect.Width -= 5;
                e.Graphics.DrawString(value, dataGridView.DefaultCellStyle.Font, Brushes.Black, rect);
                // Marking the event handled stops the grid from painting its own header content
                // over the drawn text.
                e.Handled = true;
            }
        }


        private void useFirstColumnAsRowHeaderToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the order number column only while row headers are not showing it, then saves
            // the application's settings.
            dataGridView.Columns[1].Visible = !useFirstColumnAsRowHeaderToolStripMenuItem.Checked;
            Properties.Settings.Default.Save();
        }


        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Columns are sized to fit every cell each time a binding completes. Refresh repaints
            // the grid, and DoEvents processes pending messages before the handler returns.
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView.Refresh();
            Application.DoEvents();
        }


        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Both buttons stay enabled only while exactly one whole row or exactly one cell is
            // selected.
            addUnitButton.Enabled = dataGridView.SelectedRows.Count == 1 || dataGridView.SelectedCells.Count == 1;
            deleteUnitButton.Enabled = dataGridView.SelectedRows.Count == 1 || dataGridView.SelectedCells.Count == 1;
        }


        private void deleteUnitButton_Click(object sender, EventArgs e)
        {
            // Follows the same order as the add button: open the dialog, show it, apply the
            // result, then reopen.
            deleteAllowedUnitInput.Open(instanceOfFormationBlock, instanceOfAllowedUnits);
            deleteAllowedUnitInput.ShowDialog();
            // The dialog deletes only after OK; the grid is then reopened as after an add.
            instanceOfAllowedUnits = deleteAllowedUnitInput.DeleteAllowedUnit(instanceOfFormationBlock, instanceOfAllowedUnits);
            Open(instanceOfFormationBlock, instanceOfAllowedUnits);
        }

#endregion Private Methods 

        #region Properties (3) 

        /// <summary>
        /// Both properties return the current block and list. The list is replaced after every add,
        /// delete or written-back edit, so read it again after any of these.
        /// </summary>
        public FormationBlock InstanceOfFormationBlock { get { return instanceOfFormationBlock; } }
        public AllowedUnits InstanceOfAllowedUnits { get { return instanceOfAllowedUnits; } }
        /// <summary>
        /// The number of units in the edited list.
        /// </summary>
        public uint AllowedUnitsCount { get { return (uint)allowedUnitsCount; } }

        #endregion Properties 
    }
}
