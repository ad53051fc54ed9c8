using System;
using System.IO;
using System.Windows.Forms;

namespace ETW_Formations_Extractor
{
    /// <summary>
    /// The main window: opens a groupformations .bin file, shows its formations in the tree on the
    /// left side and the formations editor on the right side, and saves the file again.
    /// </summary>
    public partial class FormationsExtractorForm : Form
    {
        private Groupformations groupformations;
        private FormationsListEditorControl formationsListEditorControl;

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
        /// loaded one, and the target of Save, as they were. A shown editor is opened on the new
        /// one.
        /// </summary>
        internal void OpenFile(string filepath)
        {
            Groupformations loadedGroupformations = new Groupformations();
            loadedGroupformations.HeaderLoaded += new EventHandler(this.groupformations_HeaderLoadedOrWritten);
            loadedGroupformations.FormationLoaded += new EventHandler(this.groupformations_FormationLoadedOrWritten);
            loadedGroupformations.FinishedLoading += new EventHandler(this.groupformations_FinishedLoading);
            loadedGroupformations.HeaderAndCommentWritten += new EventHandler(this.groupformations_HeaderLoadedOrWritten);
            loadedGroupformations.FormationWritten += new EventHandler(this.groupformations_FormationLoadedOrWritten);
            loadedGroupformations.Modified += new EventHandler(this.groupformations_Modified);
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
            if (formationsListEditorControl != null)
                formationsListEditorControl.Open(groupformations, groupformations.FormationsList);
            saveToolStripMenuItem.Enabled = true;
            treeViewAdvControl.formationActionDropDownButton.Enabled = true;
            this.Text = "ETW Formations Extractor - " + Path.GetFileName(filepath);
        }

        /// <summary>
        /// Writes the list being edited, then loads the file again, so the tree shows what was
        /// saved.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (formationsListEditorControl != null)
                groupformations.Save(formationsListEditorControl.InstanceOfFormationsList);
            else
                groupformations.Save(groupformations.FormationsList);
            OpenFile(groupformations.Filepath);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the names of the loaded formations, one a line, beside the .bin file:
        /// groupformations.bin gives groupformations_formation_list.txt.
        /// </summary>
        private void exportFormationListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (groupformations == null)
                return;
            string listFilepath = Path.ChangeExtension(groupformations.Filepath, null) + "_formation_list.txt";
            using (StreamWriter writer = new StreamWriter(listFilepath))
            {
                foreach (Formation formation in groupformations.FormationsList)
                    writer.WriteLine(formation.FormationName);
            }
            toolStripStatusLabel.Text = listFilepath;
        }

        private void extractAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (groupformations == null)
                return;
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(groupformations.Filepath);
            saveFileDialog.FileName = Path.GetFileNameWithoutExtension(groupformations.Filepath) + ".txt";
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                groupformations.SaveToTxtFile(saveFileDialog.FileName);
        }

        /// <summary>
        /// Shows the formations editor once; from then on every load opens it on the new file.
        /// </summary>
        private void editFormationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (groupformations == null || formationsListEditorControl != null)
                return;
            formationsListEditorControl = new FormationsListEditorControl(groupformations, groupformations.FormationsList);
            formationsListEditorControl.Dock = DockStyle.Fill;
            splitContainer.Panel2.Controls.Add(formationsListEditorControl);
        }

        /// <summary>
        /// Both a load and an extract report their header first, then each formation.
        /// </summary>
        private void groupformations_HeaderLoadedOrWritten(object sender, EventArgs e)
        {
            toolStripProgressBar.Maximum = ((Groupformations)sender).FormationsCount;
            toolStripProgressBar.Value = 0;
        }

        private void groupformations_FormationLoadedOrWritten(object sender, EventArgs e)
        {
            toolStripProgressBar.PerformStep();
        }

        private void groupformations_FinishedLoading(object sender, EventArgs e)
        {
            toolStripProgressBar.Value = toolStripProgressBar.Maximum;
        }

        private void groupformations_Modified(object sender, EventArgs e)
        {
            if (!this.Text.EndsWith("*"))
                this.Text += "*";
        }
    }
}
