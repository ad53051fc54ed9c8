using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ETW_Formations_Extractor.Tests
{
    public class MainWindowTests
    {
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
                Assert.Equal("infantry_line\t\t:    1", root.Nodes[0].Nodes[6].Nodes[0].Nodes[9].Nodes[0].Text);
                Assert.Equal("ETW Formations Extractor - groupformations.bin", form.Text);
            }
        }
    }
}
