/*
 * Shows one formation's blocks in an editable grid and writes each cell edit back into the block
 * list. Open copies every block into a new DataTable, one row per block in list order, and binds
 * it to the grid; the table's ColumnChanged handler then turns the edited row's table index into a
 * 1-based block position and rebuilds that block with the new field through ReplaceData. The
 * clone, delete and allowed-units dialogs each work on instanceOfFormationBlocks and replace it
 * with the list they return; clone and delete then call Open again to rebuild the table. A row is
 * tied to its block only by position, so table order must match list order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace ETW_Formations_Extractor
{
    public partial class FormationBlockEditorControl : UserControl
    {
        /// <summary>
        /// Supplies ReplaceFormationBlock, which builds each updated block list; set only by Open.
        /// </summary>
        private Formation instanceOfFormation;
        /// <summary>
        /// Each cell edit, clone, delete or allowed-units change replaces this reference with the
        /// list returned, so later steps always work on the newest list.
        /// </summary>
        private FormationBlocks instanceOfFormationBlocks;
        /// <summary>
        /// Counted in Open only. Cell and allowed-units edits replace one block without changing
        /// how many there are, and clone and delete call Open, which counts again.
        /// </summary>
        private int formationBlocksCount;
        /// <summary>
        /// The three dialogs are made once with the control, reused on every click and disposed in
        /// Dispose.
        /// </summary>
        private CloneFormationBlockInputForm cloneFormationBlockInput = new CloneFormationBlockInputForm();
        private DeleteFormationBlockInputForm deleteFormationBlockInput = new DeleteFormationBlockInputForm();
        private AllowedUnitsListForm allowedUnitsListForm = new AllowedUnitsListForm();
        
        /// <summary>
        /// Rebuilt by every Open. The table's name is also the BindingSource data member, so both
        /// strings built from FormationName must stay identical.
        /// </summary>
        private DataSet currentDataSet;
        private DataTable currentDataTable;

        public Formation InstanceOfFormation { get { return instanceOfFormation; } }
        public FormationBlocks InstanceOfFormationBlocks { get { return instanceOfFormationBlocks; } }
        /// <summary>
        /// This property returns the number of blocks in the edited list, not the formation's
        /// stored count.
        /// </summary>
        public uint FormationBlocksCount { get { return (uint)formationBlocksCount; } }

        /// <summary>
        /// Leaves the formation and block list null; Open must run before the grid edits or the
        /// toolbar actions use them.
        /// </summary>
        public FormationBlockEditorControl()
        {
            InitializeComponent();
        }

        internal FormationBlockEditorControl(Formation formation, FormationBlocks formationBlocks)
        {
            InitializeComponent();

            Open(formation, formationBlocks);
        }

        internal void Open(Formation formation, FormationBlocks formationBlocks)
        {
            // Unbinding first lets the old grid columns be cleared and rebuilt for the new table.
            dataGridView.DataSource = null;
            dataGridView.Columns.Clear();

            instanceOfFormation = formation;
            instanceOfFormationBlocks = formationBlocks;
            // A list of five blocks gives 5 here, and ReplaceFormationBlock later receives that
            // count.
            formationBlocksCount = formationBlocks.Cast<FormationBlock>().Count();

            currentDataSet = new DataSet(formation.FormationName + "_Blocks_DataSet");
            currentDataTable = new DataTable(formation.FormationName + "_Blocks_DataTable");

            // The "#" column is hidden and never assigned, so every row holds DBNull there. It
            // takes table index 0, which moves "Position in BlockList" to index 1, the index the
            // row-header painter reads.
            string dataColumnName = "#";

            DataColumn dataColumn0 = new DataColumn(dataColumnName, typeof(UInt32));
            currentDataTable.Columns.Add(dataColumn0);

            var dataGridViewTextBoxColumn0 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn0.DataPropertyName = "#";
            dataGridViewTextBoxColumn0.Visible = false;
            dataGridView.Columns.Add(dataGridViewTextBoxColumn0);

            // For i from 1 to 13, AssignFieldIndex gives back the same i for the name chosen here,
            // so names and order must change together in both places.
            for (int i = 0; i < 14; i++)
            {
                if (i == 0) { dataColumnName = "Position in BlockList"; }
                if (i == 1) { dataColumnName = "Block Number"; }
                if (i == 2) { dataColumnName = "Block Type"; }
                if (i == 3) { dataColumnName = "Count of Blocks in Virtual Block"; }
                if (i == 4) { dataColumnName = "Block Priority"; }
                if (i == 5) { dataColumnName = "Block Relative To Block Number"; }
                if (i == 6) { dataColumnName = "Unknown 4b"; }
                if (i == 7) { dataColumnName = "Interunit Spacing"; }
                if (i == 8) { dataColumnName = "Unknown 6"; }
                if (i == 9) { dataColumnName = "x Position"; }
                if (i == 10) { dataColumnName = "y Position"; }
                if (i == 11) { dataColumnName = "Unknown 9"; }
                if (i == 12) { dataColumnName = "Unknown 10 Boolean"; }
                if (i == 13) { dataColumnName = "Allowed Units Count"; }

                DataColumn dataColumn = new DataColumn(dataColumnName);
                // These types set the boxed type of a cell's value, and ColumnChanged unboxes it
                // with matching casts (uint, float, Int32), so a change of type here must be made
                // there too.
                if (i == 0) { dataColumn.DataType = typeof(UInt32); }
                if (i == 1) { dataColumn.DataType = typeof(UInt32); }
                if (i == 2) { dataColumn.DataType = typeof(UInt32); }
                if (i == 3) { dataColumn.DataType = typeof(UInt32); }
                if (i == 4) { dataColumn.DataType = typeof(float); }
                if (i == 5) { dataColumn.DataType = typeof(UInt32); }
                if (i == 6) { dataColumn.DataType = typeof(UInt32); }
                if (i == 7) { dataColumn.DataType = typeof(float); }
                if (i == 8) { dataColumn.DataType = typeof(float); }
                if (i == 9) { dataColumn.DataType = typeof(float); }
                if (i == 10) { dataColumn.DataType = typeof(float); }
                if (i == 11) { dataColumn.DataType = typeof(Int32); }
                if (i == 12) { dataColumn.DataType = typeof(Int32); }
                if (i == 13) { dataColumn.DataType = typeof(UInt32); }
                currentDataTable.Columns.Add(dataColumn);

                // The filter columns let the user sort and filter the view without moving table
                // rows, and the write-back depends on table row order.
                var dataGridViewTextBoxColumn = new DataGridViewAutoFilter.DataGridViewAutoFilterTextBoxColumn();
                dataGridViewTextBoxColumn.DataPropertyName = dataColumnName;
                dataGridViewTextBoxColumn.HeaderText = dataColumnName;
                dataGridView.Columns.Add(dataGridViewTextBoxColumn);
            }

            currentDataSet.Tables.Add(currentDataTable);

            // Positions are 1-based: the first block gets 1, its table index 0 plus 1, which is
            // the position that ColumnChanged and editAllowedUnitsButton_Click compute.
            var formationBlockPosition = 0;
            foreach (FormationBlock formationBlock in formationBlocks)
            {
                var dataRow = currentDataTable.NewRow();

                formationBlockPosition++;

                dataRow["Position in BlockList"] = formationBlockPosition;
                dataRow["Block Number"] = formationBlock.BlockNumber;
                dataRow["Block Type"] = formationBlock.BlockType;
                dataRow["Count of Blocks in Virtual Block"] = formationBlock.UnknownInt2sCount;
                dataRow["Block Priority"] = formationBlock.BlockPriority;
                dataRow["Block Relative To Block Number"] = formationBlock.BlockRelativeTo;
                dataRow["Unknown 4b"] = formationBlock.UnknownInt4b;
                dataRow["Interunit Spacing"] = formationBlock.InterunitSpacing;
                dataRow["Unknown 6"] = formationBlock.UnknownFloat6;
                dataRow["x Position"] = formationBlock.XPosition;
                dataRow["y Position"] = formationBlock.YPosition;
                dataRow["Unknown 9"] = formationBlock.UnknownFloat9;
                dataRow["Unknown 10 Boolean"] = formationBlock.UnknownBoolean10;
                dataRow["Allowed Units Count"] = formationBlock.AllowedUnitsCount;

                currentDataTable.Rows.Add(dataRow);
            }

            dataGridView.DataSource = new BindingSource(currentDataSet, formation.FormationName + "_Blocks_DataTable");

            // Grid column 1 is "Position in BlockList", as grid column 0 is the hidden "#".
            dataGridView.Columns[1].Visible = !useFirstColumnAsRowHeaderToolStripMenuItem.Checked;

            cloneBlockButton.Enabled = true;
            deleteBlockButton.Enabled = true;
            dataGridView.Visible = true;
            unsupportedFormationBlockErrorTextBox.Visible = false;
            
            // Subscribed only after the rows are filled, so loading does not write anything back.
            // Each Open builds a new table, so the handler goes onto that new table.
            currentDataTable.ColumnChanged += currentDataTable_ColumnChanged;
        }

        void currentDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // The casts below unbox, so each one works only when the value arrives with the exact
            // type of its column.
            object value = e.ProposedValue;

            if (dataGridView.DataSource != null)
            {
                // Rows made by NewRow but not yet added are Detached and have no block to update,
                // so they are skipped, as is a cleared cell.
                if (e.Row.RowState != DataRowState.Detached && value != DBNull.Value)
                {
                    var columnName = e.Column.ColumnName;

                    var fieldIndex = AssignFieldIndex(columnName);
                    // Index 0 stands for "Position in BlockList" and for any name the switch
                    // lacks, such as "#", so edits there change only the table.
                    if (fieldIndex > 0)
                    {
                        int rowPosition;
                        int formBlocksCountFound = 0;
                        FormationBlock oldFormationBlock;

                        uint newBlockNumber;
                        uint newBlockType;
                        uint newUnknownInt2sCount;
                        float newBlockPriority;
                        uint newBlockRelativeTo;
                        uint newUnknownInt4b;
                        float newInterunitSpacing;
                        float newUnknownFloat6;
                        float newXPosition;
                        float newYPosition;
                        Int32 newUnknownFloat9;
                        Int32 newUnknownBoolean10;
                        uint newAllowedUnitsCount;

                        // Counts blocks from 1 to reach the block whose position equals the row's
                        // table index plus 1. Table row index 3 gives position 4 and matches the
                        // fourth block; a row not in the table gives 0 and matches none.
                        foreach (FormationBlock formationBlocksEntry in instanceOfFormationBlocks)
                        {
                            formBlocksCountFound++;
                            rowPosition = GetRowIndex(e.Row) + 1;
                            if (rowPosition == formBlocksCountFound)
                            {
                                oldFormationBlock = formationBlocksEntry;

                                // Only the edited field takes the new value; every other field is
                                // copied from the old block, so the block is rebuilt with one
                                // change.
                                if ((fieldIndex == 1)) { newBlockNumber = (uint)value; }
                                else { newBlockNumber = oldFormationBlock.BlockNumber; }
                                if (fieldIndex == 2) { newBlockType = (uint)value; }
                                else { newBlockType = oldFormationBlock.BlockType; }
                                if (fieldIndex == 3) { newUnknownInt2sCount = (uint)value; }
                                else { newUnknownInt2sCount = oldFormationBlock.UnknownInt2sCount; }
                                if (fieldIndex == 4) { newBlockPriority = (float)value; }
                                else { newBlockPriority = oldFormationBlock.BlockPriority; }
                                if (fieldIndex == 5) { newBlockRelativeTo = (uint)value; }
                                else { newBlockRelativeTo = oldFormationBlock.BlockRelativeTo; }
                                if (fieldIndex == 6) { newUnknownInt4b = (uint)value; }
                                else { newUnknownInt4b = oldFormationBlock.UnknownInt4b; }
                                if (fieldIndex == 7) { newInterunitSpacing = (float)value; }
                                else { newInterunitSpacing = oldFormationBlock.InterunitSpacing; }
                                if (fieldIndex == 8) { newUnknownFloat6 = (float)value; }
                                else { newUnknownFloat6 = oldFormationBlock.UnknownFloat6; }
                                if (fieldIndex == 9) { newXPosition = (float)value; }
                                else { newXPosition = oldFormationBlock.XPosition; }
                                if (fieldIndex == 10) { newYPosition = (float)value; }
                                else { newYPosition = oldFormationBlock.YPosition; }
                                if (fieldIndex == 11) { newUnknownFloat9 = (Int32)value; }
                                else { newUnknownFloat9 = oldFormationBlock.UnknownFloat9; }
                                if (fieldIndex == 12) { newUnknownBoolean10 = (Int32)value; }
                                else { newUnknownBoolean10 = oldFormationBlock.UnknownBoolean10; }
                                if (fieldIndex == 13) { newAllowedUnitsCount = (uint)value; }
                                else { newAllowedUnitsCount = oldFormationBlock.AllowedUnitsCount; }

                                rowPosition = formBlocksCountFound;
                                instanceOfFormationBlocks = ReplaceData(newBlockNumber, newBlockType, newUnknownInt2sCount, newBlockPriority, newBlockRelativeTo, newUnknownInt4b, newInterunitSpacing, newUnknownFloat6, newXPosition, newYPosition, newUnknownFloat9, newUnknownBoolean10, newAllowedUnitsCount, oldFormationBlock, rowPosition);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a column name to the field number used in ColumnChanged; a name not listed returns
        /// 0.
        /// </summary>
        private Int32 AssignFieldIndex(String uniqueColumnName)
        {
            Int32 fieldIndex = 0;
            switch (uniqueColumnName)
            {
                case "Position in BlockList":
                    fieldIndex = 0;
                    break;
                case "Block Number":
                    fieldIndex = 1;
                    break;
                case "Block Type":
                    fieldIndex = 2;
                    break;
                case "Count of Blocks in Virtual Block":
                    fieldIndex = 3;
                    break;
                case "Block Priority":
                    fieldIndex = 4;
                    break;
                case "Block Relative To Block Number":
                    fieldIndex = 5;
                    break;
                case "Unknown 4b":
                    fieldIndex = 6;
                    break;
                case "Interunit Spacing":
                    fieldIndex = 7;
                    break;
                case "Unknown 6":
                    fieldIndex = 8;
                    break;
                case "x Position":
                    fieldIndex = 9;
                    break;
                case "y Position":
                    fieldIndex = 10;
                    break;
                case "Unknown 9":
                    fieldIndex = 11;
                    break;
                case "Unknown 10 Boolean":
                    fieldIndex = 12;
                    break;
                case "Allowed Units Count":
                    fieldIndex = 13;
                    break;
                default:
                    break;
            }

            return fieldIndex;
        }

        /// <summary>
        /// IndexOf returns -1 when the row is not in its table.
        /// </summary>
        private static int GetRowIndex(DataRow dataRow)
        {
            var table = dataRow.Table;
            //This will return the position of the row in the table
            return table.Rows.IndexOf(dataRow);
        }

        /// <summary>
        /// Builds the new block from the edited scalar fields, but both list counts and their lists
        /// come from oldFormationBlock, not from the count parameters. The formation then replaces
        /// the block at the 1-based position, given the count from the last Open.
        /// </summary>
        private FormationBlocks ReplaceData(uint blockNumber, uint blockType, uint unknownInt2sCount, float blockPriority, uint blockRelativeTo, uint unknownInt4b, float interunitSpacing, float unknownFloat6, float xPosition, float yPosition, int unknownFloat9, int unknownBoolean10, uint allowedUnitsCount, FormationBlock oldFormationBlock, int newBlockPosition)
        {
            var newFormationBlock = new FormationBlockWrite(blockNumber, blockType, oldFormationBlock.UnknownInt2sCount, oldFormationBlock.UnknownInt2s, blockPriority, blockRelativeTo, unknownInt4b, interunitSpacing, unknownFloat6, xPosition, yPosition, unknownFloat9, unknownBoolean10, oldFormationBlock.AllowedUnitsCount, oldFormationBlock.AllowedUnits, oldFormationBlock);
            FormationBlocks formationBlocks = instanceOfFormation.ReplaceFormationBlock(newFormationBlock.NewFormationBlock, instanceOfFormationBlocks, formationBlocksCount, newBlockPosition);
            return formationBlocks;
        }

        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (useFirstColumnAsRowHeaderToolStripMenuItem.Checked == true)
            {
                // Column -1 is the row header; the row check limits drawing to rows that exist in
                // the bound data.
                if (e.ColumnIndex == -1 && e.RowIndex > -1 && e.RowIndex < (dataGridView.DataSource as BindingSource).Count)
                {
                    e.PaintBackground(e.ClipBounds, false);

                    // Index 1 of the row view is "Position in BlockList". The BindingSource is
                    // read in view order, so a sorted or filtered row still shows its own list
                    // position.
                    string strRowNumber = (((dataGridView.DataSource as BindingSource)[e.RowIndex] as DataRowView)[1]).ToString();

                    // Centres the text vertically: a 22-pixel cell with a 13-pixel font gives a
                    // gap of 4.5, and Inflate trims 4.5 from top and bottom, leaving 13. The text
                    // is then moved 5 pixels in from the left.
                    float gap = System.Convert.ToSingle(e.CellBounds.Height - dataGridView.DefaultCellStyle.Font.Height) / 2;
                    RectangleF headerBounds = e.CellBounds;
                    headerBounds.Inflate(0, -gap);
                    headerBounds.X = headerBounds.X + 5;
                    headerBounds.Width = headerBounds.Width - 5;
                    e.Graphics.DrawString(strRowNumber, dataGridView.DefaultCellStyle.Font, Brushes.Black, headerBounds);

                    // Marks the header as painted so the grid's default drawing does not cover the
                    // text.
                    e.Handled = true;
                }
            }
        }

        private void useFirstColumnAsRowHeaderToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // Hides the position column while the header shows it, so the value is not shown
            // twice.
            dataGridView.Columns[1].Visible = !useFirstColumnAsRowHeaderToolStripMenuItem.Checked;
            Properties.Settings.Default.Save();
        }

        private void dataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Sizes columns to their contents after each bind; DoEvents processes pending window
            // messages so the resized grid is painted at once.
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView.Refresh();
            Application.DoEvents();
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Both buttons need exactly one selected row or one selected cell; two cells, even in
            // the same row, disable them.
            cloneBlockButton.Enabled = (dataGridView.SelectedRows.Count == 1 || dataGridView.SelectedCells.Count == 1);
            deleteBlockButton.Enabled = (dataGridView.SelectedRows.Count == 1 || dataGridView.SelectedCells.Count == 1);
        }

        private void cloneBlockButton_Click(object sender, EventArgs e)
        {
            // The dialog gets the current state, is shown modally, and then CloneFormationBlock
            // builds the new list from what the user entered.
            cloneFormationBlockInput.Open(instanceOfFormation, instanceOfFormationBlocks);
            cloneFormationBlockInput.ShowDialog();
            instanceOfFormationBlocks = cloneFormationBlockInput.CloneFormationBlock(instanceOfFormation, instanceOfFormationBlocks);
            // Reopening shows the blocks as they now are and counts them again. The count is passed
            // on as the block count when allowed units are replaced.
            Open(instanceOfFormation, instanceOfFormationBlocks);
        }

        private void deleteBlockButton_Click(object sender, EventArgs e)
        {
            deleteFormationBlockInput.Open(instanceOfFormation, instanceOfFormationBlocks);
            deleteFormationBlockInput.ShowDialog();
            // Same order as clone: open, show modally, take the new list, then rebuild the grid
            // with Open.
            instanceOfFormationBlocks = deleteFormationBlockInput.DeleteFormationBlock(instanceOfFormation, instanceOfFormationBlocks);
            Open(instanceOfFormation, instanceOfFormationBlocks);
        }

        private void editAllowedUnitsButton_Click(object sender, EventArgs e)
        {
            int rowPosition;
            int rowsCountFound = 0;
            int selectedRowIndex;
            int newFormationBlocksPosition;
            FormationBlock oldFormationBlock;
            FormationBlock newFormationBlock;

            // Uses the selected row if exactly one is selected, otherwise the row of the first
            // selected cell.
            selectedRowIndex = (dataGridView.SelectedRows.Count == 1) ? dataGridView.SelectedRows[0].Index : dataGridView.SelectedCells[0].RowIndex;
            // Goes from grid row to DataRow to table index because a sorted or filtered view can
            // order rows differently from the table, and only table order follows the block list.
            // Table index 2 gives position 3.
            var dataRow = (dataGridView.Rows[selectedRowIndex].DataBoundItem as DataRowView).Row;
            var dataTableRowIndex = currentDataTable.Rows.IndexOf(dataRow);
            rowPosition = dataTableRowIndex + 1;
            newFormationBlock = null;
            int formationBlockCount = 0;
            newFormationBlocksPosition = formationBlockCount + 1;
            foreach (FormationBlock formationBlocksEntry in instanceOfFormationBlocks)
            {
                formationBlockCount++;
                rowsCountFound = formationBlockCount;
                if (rowPosition == rowsCountFound)
                {
                    oldFormationBlock = formationBlocksEntry;
                    // The dialog edits the chosen block; FormationBlockSelected is read after it
                    // closes, and a null result leaves the list as it was.
                    allowedUnitsListForm.Open(instanceOfFormation, oldFormationBlock);
                    allowedUnitsListForm.ShowDialog();
                    newFormationBlock = allowedUnitsListForm.FormationBlockSelected;

                    newFormationBlocksPosition = rowsCountFound;

                    break;
                }
            }
            if (newFormationBlock != null)
            {
                // The grid is not rebuilt here, so its "Allowed Units Count" cell keeps the value
                // from the last Open.
                FormationBlocks formationBlocks = instanceOfFormation.ReplaceFormationBlock(newFormationBlock, instanceOfFormationBlocks, formationBlocksCount, newFormationBlocksPosition);
                instanceOfFormationBlocks = formationBlocks;
            }
        }
    }
}
