using System;
using System.IO;
using System.Windows.Forms;

namespace ETW_Formations_Extractor
{
    /// <summary>
    /// The main window: opens a groupformations .bin file, shows its formations in the tree on the
    /// left side, and saves the file again.
    /// </summary>
    public partial class FormationsExtractorForm : Form
    {
        private Groupformations groupformations;

        public FormationsExtractorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts at the last opened file or, when there is none, in the game's directory.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string lastFilepath = Properties.Settings.Default.Filepath;
            if (string.IsNullOrEmpty(lastFilepath))
                openFileDialog.InitialDirectory = IOFunctions.GetEmpireTotalWarDirectory();
            else
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(lastFilepath);
                openFileDialog.FileName = Path.GetFileName(lastFilepath);
            }
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                OpenFile(openFileDialog.FileName);
        }

        /// <summary>
        /// Each load gets a new Groupformations, so a file that LoadFromFile rejects leaves the
        /// loaded one, and the target of Save, as they were.
        /// </summary>
        internal void OpenFile(string filepath)
        {
            Groupformations loadedGroupformations = new Groupformations();
            loadedGroupformations.HeaderLoaded += new EventHandler(this.groupformations_HeaderLoaded);
            loadedGroupformations.FormationLoaded += new EventHandler(this.groupformations_FormationLoaded);
            loadedGroupformations.FinishedLoading += new EventHandler(this.groupformations_FinishedLoading);
            try
            {
                loadedGroupformations.LoadFromFile(filepath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Open", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            groupformations = loadedGroupformations;
            Properties.Settings.Default.Filepath = filepath;
            Properties.Settings.Default.Save();

            treeViewAdvControl.RefreshTree(groupformations, groupformations.FormationsList);
            saveToolStripMenuItem.Enabled = true;
            this.Text = "ETW Formations Extractor - " + Path.GetFileName(filepath);
        }

        /// <summary>
        /// Loads the written file again, so the tree shows what was saved.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            groupformations.Save(groupformations.FormationsList);
            OpenFile(groupformations.Filepath);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void groupformations_HeaderLoaded(object sender, EventArgs e)
        {
            toolStripProgressBar.Maximum = ((Groupformations)sender).FormationsCount;
            toolStripProgressBar.Value = 0;
        }

        private void groupformations_FormationLoaded(object sender, EventArgs e)
        {
            toolStripProgressBar.PerformStep();
        }

        private void groupformations_FinishedLoading(object sender, EventArgs e)
        {
            toolStripProgressBar.Value = toolStripProgressBar.Maximum;
        }
    }
}
