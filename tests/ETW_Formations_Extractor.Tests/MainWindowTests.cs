/*
 * Tests the main window and its tree control. Opening a file fills the tree and the title, and a
 * class 45 unit shows only its priority. Exporting writes the formation names to a file, and an
 * editor change marks the title until it is saved. Dragging a node reorders the formations. Field
 * reads private instance fields by name and is shared with the editor tests.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ETW_Formations_Extractor.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// GetField sees only fields declared on the owner's own runtime type, private ones
        /// included, and a name not found there gives null and then a NullReferenceException on
        /// GetValue.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void OpenShowsTheFormationsAsATree()
        {
            using (FormationsExtractorForm form = new FormationsExtractorForm())
            {
                form.OpenFile(GroupformationsTests.CopyOfTestFile());

                TreeView tree = Field<TreeView>(Field<TreeViewAdvControl>(form, "treeViewAdvControl"), "formationTreeView");
                TreeNode root = tree.Nodes[0];
                Assert.Equal("groupformations.bin", root.Text);
                Assert.Equal(new[] { "Line_Infantry_Test", "Skirmish_Test" }, new[] { root.Nodes[0].Text, root.Nodes[1].Text });
                // The path down the tree is: first formation, its seventh child, that child's
                // first node, its tenth child, then the first entry.
                Assert.Equal("infantry_line\t\t:    1", root.Nodes[0].Nodes[6].Nodes[0].Nodes[9].Nodes[0].Text);
                Assert.Equal("ETW Formations Extractor - groupformations.bin", form.Text);
            }
        }

        [Fact]
        public void AUnitOfClass45ShowsOnlyItsPriorityInTheTree()
        {
            Groupformations groupformations = GroupformationsTests.Load(GroupformationsTests.CopyOfTestFile());
            FormationBlock block = groupformations.FormationsList.Cast<Formation>().First().FormationBlocksList.Cast<FormationBlock>().First();
            block.allowedUnits = new AllowedUnits(new[] { new AllowedUnit(45, 2f) });
            using (TreeViewAdvControl control = new TreeViewAdvControl())
            {
                control.RefreshTree(groupformations, groupformations.FormationsList);

                // This is the same path as in the opened-file test, and the class 45 unit shows no
                // name, only ":    " followed by its priority 2.
                Assert.Equal(":    2", Field<TreeView>(control, "formationTreeView").Nodes[0].Nodes[0].Nodes[6].Nodes[0].Nodes[9].Nodes[0].Text);
            }
        }

        [Fact]
        public void ExportFormationListWritesTheNamesBesideTheBin()
        {
            using (FormationsExtractorForm form = new FormationsExtractorForm())
            {
                string filepath = GroupformationsTests.CopyOfTestFile();
                form.OpenFile(filepath);

                Field<TreeViewAdvControl>(form, "treeViewAdvControl").exportFormationListToolStripMenuItem.PerformClick();

                // The list file is named after the bin file with _formation_list.txt and sits in
                // the same directory.
                string listFilepath = Path.Combine(Path.GetDirectoryName(filepath), "groupformations_formation_list.txt");
                Assert.Equal(new[] { "Line_Infantry_Test", "Skirmish_Test" }, File.ReadAllLines(listFilepath));
                Assert.Equal(listFilepath, Field<ToolStripStatusLabel>(form, "toolStripStatusLabel").Text);
            }
        }

        [Fact]
        public void AnEditInTheEditorMarksTheTitleAndSaveWritesIt()
        {
            using (FormationsExtractorForm form = new FormationsExtractorForm())
            {
                string filepath = GroupformationsTests.CopyOfTestFile();
                form.OpenFile(filepath);
                Field<TreeViewAdvControl>(form, "treeViewAdvControl").editFormationToolStripMenuItem.PerformClick();
                FormationsListEditorControl editor = Field<FormationsListEditorControl>(form, "formationsListEditorControl");

                Field<DataTable>(editor, "currentDataTable").Rows[1]["Formation Name"] = "Renamed_Test";
                // The table edit alone marks the title with *, and saving clears it.
                Assert.EndsWith("*", form.Text);

                Field<ToolStripMenuItem>(form, "saveToolStripMenuItem").PerformClick();
                Assert.False(form.Text.EndsWith("*"));
                Assert.Equal("Renamed_Test", GroupformationsTests.Load(filepath).FormationsList.Cast<Formation>().Last().FormationName);
            }
        }

        [Fact]
        public void DraggingANodeBeforeAnotherMovesIt()
        {
            using (FormationsExtractorForm form = new FormationsExtractorForm())
            {
                form.OpenFile(GroupformationsTests.CopyOfTestFile());
                // The form is shown so the tree has a window, and its node bounds and
                // PointToScreen give real positions.
                form.Show();
                TreeView tree = Field<TreeView>(Field<TreeViewAdvControl>(form, "treeViewAdvControl"), "formationTreeView");
                TreeNode first = tree.Nodes[0].Nodes[0], second = tree.Nodes[0].Nodes[1];
                tree.SelectedNode = second;
                // Collapsed so the first node's bounds cover only its own row.
                first.Collapse();
                // A point just inside the top of the first node, in screen coordinates as
                // DragEventArgs carries them.
                Point top = tree.PointToScreen(new Point(first.Bounds.Left + 2, first.Bounds.Top + 1));
                DragEventArgs drag = new DragEventArgs(new DataObject(new[] { (Aga.Controls.Tree.TreeNodeAdv)second }), 0, top.X, top.Y, DragDropEffects.Move, DragDropEffects.None);

                // The protected handlers are called through reflection with one shared event args
                // object, drag over before drop as in a real drag.
                foreach (string step in new[] { "OnDragOver", "OnDragDrop" })
                    typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { drag });

                // Skirmish_Test now sits before Line_Infantry_Test.
                Assert.Equal(new[] { "Skirmish_Test", "Line_Infantry_Test" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }
    }
}
