/*
 * Drives the formations, formation block and allowed unit editors through their clone, add and
 * delete dialogs and through direct edits of their private data tables. It then checks what lands
 * after OK or a save. Dialogs.Click answers each dialog while it is showing. MainWindowTests.Field
 * reaches the private buttons, dialogs, tables and grids by field name. Each test works on its own
 * copy from GroupformationsTests.CopyOfTestFile, so a save never touches the shared data file.
 * Cell edits are made by writing into the editor's DataTable rather than through the grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ETW_Formations_Extractor.Tests
{
    /// <summary>
    /// Drives the editors' buttons and answers the dialogs they show, as a user would: the dialog's
    /// text boxes are filled, then OK or Cancel is clicked. An exception in the dialog closes it
    /// and fails the test, where the program would exit. A dialog that stays open after OK is
    /// cancelled, and Click returns true.
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// textBoxValues holds control name and value pairs, so its length must be even, and answer
        /// is the name of the button to click. The handler is attached first, and only then is the
        /// owner's tool strip button, found by field name, clicked.
        /// </summary>
        internal static bool Click(object owner, string button, Form dialog, string answer, params string[] textBoxValues)
        {
            Exception error = null;
            bool stayedOpen = false;
            // Declared before it is assigned so the lambda can remove itself from VisibleChanged.
            EventHandler shown = null;
            shown = (sender, e) =>
            {
                // VisibleChanged also fires when the dialog hides, and only the change to visible
                // is answered.
                if (!dialog.Visible)
                    return;
                // Removed at once because the same dialog object is reused across Click calls, and
                // a later show must not be answered again with this call's values.
                dialog.VisibleChanged -= shown;
                // Example: { "formationNamedTextBox", "9", "formationNumberTextBox", "1" } sets
                // two boxes, with i taking 0 and then 2.
                for (int i = 0; i < textBoxValues.Length; i += 2)
                    dialog.Controls[textBoxValues[i]].Text = textBoxValues[i + 1];
                // The click is posted rather than made here, so it runs after the show has
                // finished, from the message loop that keeps the dialog up.
                dialog.BeginInvoke((Action)(() =>
                {
                    // Any exception is kept and the dialog is closed, so the exception reaches the
                    // test at the check after PerformClick instead of escaping the message loop.
                    try
                    {
                        ((Button)dialog.Controls[answer]).PerformClick();
                        // The assignment in the condition records whether OK left the dialog open,
                        // and Cancel then closes it so the button's click can return.
                        if (stayedOpen = dialog.Visible)
                            ((Button)dialog.Controls["Cancelbutton"]).PerformClick();
                    }
                    catch (Exception ex) { error = ex; dialog.Close(); }
                }));
            };
            dialog.VisibleChanged += shown;
            // The error check below relies on this click returning only after the dialog has
            // closed.
            MainWindowTests.Field<ToolStripButton>(owner, button).PerformClick();
            if (error != null)
                throw error;
            return stayedOpen;
        }
    }

    public class FormationsListEditorTests
    {
        [Fact]
        public void ClonesADeleteAnEditAndCancelsBeforeSavingAllLand()
        {
            using (FormationsExtractorForm form = new FormationsExtractorForm())
            {
                string filepath = GroupformationsTests.CopyOfTestFile();
                form.OpenFile(filepath);
                // The editor is opened from the tree control's menu item before its fields are
                // read.
                MainWindowTests.Field<TreeViewAdvControl>(form, "treeViewAdvControl").editFormationToolStripMenuItem.PerformClick();
                FormationsListEditorControl editor = MainWindowTests.Field<FormationsListEditorControl>(form, "formationsListEditorControl");
                Form clone = MainWindowTests.Field<Form>(editor, "cloneFormationInput"), delete = MainWindowTests.Field<Form>(editor, "deleteFormationInput");

                // A clone given only a name, and one given name "9" with number "1", are both left
                // open by OK, so Click cancels them and returns true.
                Assert.True(Dialogs.Click(editor, "cloneFormationButton", clone, "OKbutton", "formationNamedTextBox", "x"));
                Assert.True(Dialogs.Click(editor, "cloneFormationButton", clone, "OKbutton", "formationNamedTextBox", "9", "formationNumberTextBox", "1"));
                Dialogs.Click(editor, "cloneFormationButton", clone, "OKbutton", "formationNamedTextBox", "2", "formationNumberTextBox", "1");
                Dialogs.Click(editor, "cloneFormationButton", clone, "OKbutton", "formationNamedTextBox", "1", "formationNumberTextBox", "4");
                Dialogs.Click(editor, "deleteFormationButton", delete, "OKbutton", "formationNumberTextBox", "3");
                Dialogs.Click(editor, "deleteFormationButton", delete, "Cancelbutton");
                Dialogs.Click(editor, "cloneFormationButton", clone, "Cancelbutton");
                // Row indexes count the rows as they stand after the clones and the delete above.
                MainWindowTests.Field<DataTable>(editor, "currentDataTable").Rows[2]["Formation Name"] = "Renamed_Test";
                MainWindowTests.Field<DataTable>(editor, "currentDataTable").Rows[0]["Formation Name"] = DBNull.Value;
                Assert.Equal(10, MainWindowTests.Field<DataGridView>(editor, "dataGridView").Columns.Count);

                MainWindowTests.Field<ToolStripMenuItem>(form, "saveToolStripMenuItem").PerformClick();
                // Three formations remain from the two loaded, after two clones and one delete,
                // and they are checked in this order after a reload from the saved file.
                Assert.Equal(new[] { "Skirmish_Test", "Line_Infantry_Test", "Renamed_Test" },
                    GroupformationsTests.Load(filepath).FormationsList.Cast<Formation>().Select(f => f.FormationName));
            }
        }
    }

    public class FormationBlockEditorTests
    {
        [Fact]
        public void ClonesADeleteAnEditAndCancelsBeforeOkAllLand()
        {
            string filepath = GroupformationsTests.CopyOfTestFile();
            Groupformations groupformations = GroupformationsTests.Load(filepath);
            using (FormationBlocksListForm window = new FormationBlocksListForm())
            {
                // The window edits the first formation, Line_Infantry_Test, which loads with three
                // blocks.
                window.Open(groupformations, groupformations.FormationsList.Cast<Formation>().First());
                window.Show();
                FormationBlockEditorControl editor = MainWindowTests.Field<FormationBlockEditorControl>(window, "formationBlockEditorControl");
                Form clone = MainWindowTests.Field<Form>(editor, "cloneFormationBlockInput"), delete = MainWindowTests.Field<Form>(editor, "deleteFormationBlockInput");

                // OK with only the new block number, or with only the template block, leaves the
                // dialog open.
                Assert.True(Dialogs.Click(editor, "cloneBlockButton", clone, "OKbutton", "newBlockNumberTextBox", "4"));
                Assert.True(Dialogs.Click(editor, "cloneBlockButton", clone, "OKbutton", "templateBlockTextBox", "7"));
                Dialogs.Click(editor, "cloneBlockButton", clone, "Cancelbutton");
                Dialogs.Click(editor, "cloneBlockButton", clone, "OKbutton", "templateBlockTextBox", "2", "newBlockNumberTextBox", "4");
                Dialogs.Click(editor, "cloneBlockButton", clone, "OKbutton", "templateBlockTextBox", "1", "newBlockNumberTextBox", "2");
                Dialogs.Click(editor, "deleteBlockButton", delete, "OKbutton", "blockNumberTextBox", "3");
                Dialogs.Click(editor, "deleteBlockButton", delete, "Cancelbutton");
                MainWindowTests.Field<DataTable>(editor, "currentDataTable").Rows[3]["x Position"] = 9.5f;
                MainWindowTests.Field<DataTable>(editor, "currentDataTable").Rows[0]["x Position"] = DBNull.Value;
                MainWindowTests.Field<Button>(window, "saveButton").PerformClick();
                Assert.Equal(15, MainWindowTests.Field<DataGridView>(editor, "dataGridView").Columns.Count);
                MainWindowTests.Field<Button>(window, "OKbutton").PerformClick();

                // Three loaded blocks, plus two clones, less one delete, give four.
                Assert.Equal(4u, window.FormationSelected.FormationBlocksCount);
                // Only the edited formation is put back into the list, and then the whole list is
                // written to the file and read back.
                groupformations.Save(groupformations.ReplaceFormation(window.FormationSelected, groupformations.FormationsList, 2, 1));
                FormationBlock[] blocks = GroupformationsTests.Load(filepath).FormationsList.Cast<Formation>().First().FormationBlocksList.Cast<FormationBlock>().ToArray();
                // Blocks come back in file order, so the 9.5 written into row 3 is the fourth
                // block's x position.
                Assert.Equal(new uint[] { 0, 0, 2, 1 }, blocks.Select(b => b.BlockNumber));
                Assert.Equal(new[] { 0f, 0f, 0f, 9.5f }, blocks.Select(b => b.XPosition));
            }
        }
    }

    public class AllowedUnitEditorTests
    {
        [Fact]
        public void AddsADeleteAndCancelsBeforeOkAllLand()
        {
            Formation line = GroupformationsTests.Load(GroupformationsTests.CopyOfTestFile()).FormationsList.Cast<Formation>().First();
            using (AllowedUnitsListForm window = new AllowedUnitsListForm())
            {
                // This is the first block of the first formation, which loads with units 18 and
                // 17.
                window.Open(line, line.FormationBlocksList.Cast<FormationBlock>().First());
                window.Show();
                AllowedUnitEditorControl editor = MainWindowTests.Field<AllowedUnitEditorControl>(window, "allowedUnitEditorControl");
                Form add = MainWindowTests.Field<Form>(editor, "addAllowedUnitInput"), delete = MainWindowTests.Field<Form>(editor, "deleteAllowedUnitInput");

                // OK with only a priority leaves the dialog open.
                Assert.True(Dialogs.Click(editor, "addUnitButton", add, "OKbutton", "unitPriorityTextBox", "2"));
                Dialogs.Click(editor, "addUnitButton", add, "Cancelbutton");
                Dialogs.Click(editor, "deleteUnitButton", delete, "Cancelbutton");
                Dialogs.Click(editor, "addUnitButton", add, "OKbutton", "unitNumberTextBox", "46", "unitPriorityTextBox", "2");
                MainWindowTests.Field<DataTable>(editor, "currentDataTable").Rows[0]["Unit Category Priority"] = DBNull.Value;
                Dialogs.Click(editor, "addUnitButton", add, "OKbutton", "unitNumberTextBox", "0", "unitPriorityTextBox", "3");
                // Per the result below, "2" removes 17, the second entry of 18, 17, 46 and 0.
                Dialogs.Click(editor, "deleteUnitButton", delete, "OKbutton", "unitNumberTextBox", "2");
                Dialogs.Click(editor, "deleteUnitButton", delete, "Cancelbutton");
                Dialogs.Click(editor, "addUnitButton", add, "Cancelbutton");
                Assert.Equal(5, MainWindowTests.Field<DataGridView>(editor, "dataGridView").Columns.Count);
                MainWindowTests.Field<Button>(window, "OKbutton").PerformClick();

                // Two loaded units, plus two added, less one deleted, leave three.
                Assert.Equal(3u, window.FormationBlockSelected.AllowedUnitsCount);
                Assert.Equal(new uint[] { 18, 46, 0 }, window.FormationBlockSelected.AllowedUnits.Cast<AllowedUnit>().Select(u => u.UnitClassID));
            }
        }

        [Fact]
        public void PickingACategoryAddsAUnitOfItsCode()
        {
            Formation line = GroupformationsTests.Load(GroupformationsTests.CopyOfTestFile()).FormationsList.Cast<Formation>().First();
            using (AllowedUnitsListForm window = new AllowedUnitsListForm())
            {
                window.Open(line, line.FormationBlocksList.Cast<FormationBlock>().First());
                window.Show();
                AllowedUnitEditorControl editor = MainWindowTests.Field<AllowedUnitEditorControl>(window, "allowedUnitEditorControl");

                // Only the combo box names the unit, and the assertion shows it yields class 46
                // with priority 2.
                Dialogs.Click(editor, "addUnitButton", MainWindowTests.Field<Form>(editor, "addAllowedUnitInput"), "OKbutton", "unitNameComboBox", "46 any", "unitPriorityTextBox", "2");
                MainWindowTests.Field<Button>(window, "OKbutton").PerformClick();

                Assert.Equal("46 2.000000;", window.FormationBlockSelected.AllowedUnits.Cast<AllowedUnit>().Last().ToString());
            }
        }
    }
}
