/*
 * Hosts an allowed-unit editor in the top panel of a split container and rebuilds a formation
 * block from the edited units when the user saves or confirms. Open stores the block, loads it and
 * its allowed units into the editor, and docks the editor in that panel. Save and OK both hand the
 * block's own fields, the editor's unit count and unit list, and the current block to a
 * FormationBlockWrite, then take its NewFormationBlock as the selected block. Save then reloads
 * the editor, while OK closes the form. Callers read the result through FormationBlockSelected
 * once the form has closed.
 */
using System;
using System.Windows.Forms;

namespace ETW_Formations_Extractor
{
    /// <summary>
    /// This is the form for editing the allowed units of a formation block.
    /// </summary>
    public partial class AllowedUnitsListForm : Form
    {
        /// <summary>
        /// One editor instance is created per form and reused by every Open and Save, so the Dock
        /// setting applied in Open still holds when Save adds the editor again.
        /// </summary>
        private AllowedUnitEditorControl allowedUnitEditorControl;
        private Formation formationUsed;
        private FormationBlock formationBlockSelected;

        /// <summary>
        /// Holds the block rebuilt by the last Save or OK, or the block given to Open if neither
        /// has run.
        /// </summary>
        public FormationBlock FormationBlockSelected => formationBlockSelected;

        /// <summary>
        /// Basic constructor.
        /// </summary>
        public AllowedUnitsListForm()
        {
            // This constructor leaves the editor unloaded and the block null, so Open must run
            // before Save or OK, since both read the block's fields.
            InitializeComponent();
            allowedUnitEditorControl = new AllowedUnitEditorControl();
        }

        /// <summary>
        /// Common constructor.
        /// </summary>
        /// <param name="formation">Formation the block belongs to.</param>
        /// <param name="formationBlock">Block whose allowed units are edited.</param>
        internal AllowedUnitsListForm(Formation formation, FormationBlock formationBlock)
        {
            InitializeComponent();
            allowedUnitEditorControl = new AllowedUnitEditorControl();
            // Loads the block at once, so the form is ready to show when construction returns.
            Open(formation, formationBlock);
        }

        /// <summary>
        /// Opens a new grid with the choosen data.
        /// </summary>
        /// <param name="formation">Formation the block belongs to.</param>
        /// <param name="formationBlock">Block whose allowed units are edited.</param>
        internal void Open(Formation formation, FormationBlock formationBlock)
        {
            formationUsed = formation;
            formationBlockSelected = formationBlock;

            allowedUnitEditorControl.Open(formationBlockSelected, formationBlockSelected.AllowedUnits);
            // Clearing first means Panel1 holds only the editor after any number of Open calls.
            splitContainer1.Panel1.Controls.Clear();
            splitContainer1.Panel1.Controls.Add(allowedUnitEditorControl);
            allowedUnitEditorControl.Dock = DockStyle.Top;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // The unit count and the units come from the editor, so the grid's current edits are
            // what get stored. Every other field is copied unchanged from the current block, which
            // is also passed as the last argument.
            FormationBlockWrite formationBlockWrite = new FormationBlockWrite(
                formationBlockSelected.BlockNumber,
                formationBlockSelected.BlockType,
                formationBlockSelected.UnknownInt2sCount,
                formationBlockSelected.UnknownInt2s,
                formationBlockSelected.BlockPriority,
                formationBlockSelected.BlockRelativeTo,
                formationBlockSelected.UnknownInt4b,
                formationBlockSelected.InterunitSpacing,
                formationBlockSelected.UnknownFloat6,
                formationBlockSelected.XPosition,
                formationBlockSelected.YPosition,
                formationBlockSelected.UnknownFloat9,
                formationBlockSelected.UnknownBoolean10,
                allowedUnitEditorControl.AllowedUnitsCount,
                allowedUnitEditorControl.InstanceOfAllowedUnits,
                formationBlockSelected);
            // From here on, later saves and FormationBlockSelected use the rebuilt block instead
            // of the one passed to Open.
            formationBlockSelected = formationBlockWrite.NewFormationBlock;

            // Reloads the editor from the rebuilt block so the grid shows what was actually
            // stored.
            allowedUnitEditorControl.Open(formationBlockSelected, formationBlockSelected.AllowedUnits);
            splitContainer1.Panel1.Controls.Clear();
            splitContainer1.Panel1.Controls.Add(allowedUnitEditorControl);
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            // When the editor holds no block, the rebuild is skipped and the form closes with the
            // current selection.
            if (allowedUnitEditorControl.InstanceOfFormationBlock != null)
            {
                FormationBlockWrite formationBlockWrite = new FormationBlockWrite(
                    formationBlockSelected.BlockNumber,
                    formationBlockSelected.BlockType,
                    formationBlockSelected.UnknownInt2sCount,
                    formationBlockSelected.UnknownInt2s,
                    formationBlockSelected.BlockPriority,
                    formationBlockSelected.BlockRelativeTo,
                    formationBlockSelected.UnknownInt4b,
                    formationBlockSelected.InterunitSpacing,
                    formationBlockSelected.UnknownFloat6,
                    formationBlockSelected.XPosition,
                    formationBlockSelected.YPosition,
                    formationBlockSelected.UnknownFloat9,
                    formationBlockSelected.UnknownBoolean10,
                    allowedUnitEditorControl.AllowedUnitsCount,
                    allowedUnitEditorControl.InstanceOfAllowedUnits,
                    formationBlockSelected);
                formationBlockSelected = formationBlockWrite.NewFormationBlock;
            }
            Close();
        }

        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            // Closes without rebuilding, so a block replaced by an earlier Save stays in
            // FormationBlockSelected.
            Close();
        }
    }
}
