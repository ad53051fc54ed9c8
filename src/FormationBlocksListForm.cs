/*
 * Hosts a FormationBlockEditorControl in the top panel of a dialog that edits one formation's
 * blocks. Open must run before any button is used, since it stores the formation and group data
 * and loads the editor. Save and OK rebuild the formation through FormationWrite when the editor
 * holds edited blocks, or take the editor's formation otherwise; Save then reloads the editor,
 * while OK closes. Callers read the result from FormationSelected after the dialog closes.
 */
using System;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using DataGridViewAutoFilter;

namespace ETW_Formations_Extractor
{
	public partial class FormationBlocksListForm : Form
	{
		Groupformations groupformationsUsed;
		Formation formationSelected;
		FormationBlocks savedFormationBlocks;
		public FormationBlocksListForm()
		{
			InitializeComponent();
			// The editor is created here, after InitializeComponent, and is not on the form until
			// Open adds it to the top panel.
			formationBlockEditorControl = new FormationBlockEditorControl();
		}

		internal FormationBlocksListForm(Groupformations groupformations, Formation formation)
		{
			InitializeComponent();
			formationBlockEditorControl = new FormationBlockEditorControl();

			Open(groupformations, formation);
		}

		internal void Open(Groupformations groupformations, Formation formation)
		{
			this.groupformationsUsed = groupformations;
			this.formationSelected = formation;

			formationBlockEditorControl.Open(formationSelected, formationSelected.FormationBlocksList);
			// Clearing the panel first keeps a single editor instance in it when Open or Save runs
			// again.
			splitContainer1.Panel1.Controls.Clear();
			splitContainer1.Panel1.Controls.Add(formationBlockEditorControl);
			formationBlockEditorControl.Dock = DockStyle.Top;
		}


		void saveButton_Click(object sender, EventArgs e)
		{
			Formation formationToRefresh;
			if (formationBlockEditorControl.InstanceOfFormationBlocks != null)
			{
				savedFormationBlocks = formationBlockEditorControl.InstanceOfFormationBlocks;
				// Header fields come from the formation as it stood before this edit; only the
				// block count and block list come from the editor, and the old formation is passed
				// in as the last argument.
				FormationWrite writeFormation = new FormationWrite(
					formationSelected.formationName,
					formationSelected.formationPriority,
					formationSelected.formationType,
					formationSelected.countArtillery,
					formationSelected.countCavalry,
					formationSelected.countInfantry,
					formationSelected.AllowedFactionsCount,
					formationSelected.AllowedFactions,
					formationBlockEditorControl.FormationBlocksCount,
					savedFormationBlocks,
					formationSelected);
				formationToRefresh = writeFormation.NewFormation;
				formationSelected = formationToRefresh;
			}
			else
			{
				formationSelected = this.formationBlockEditorControl.InstanceOfFormation;
				savedFormationBlocks = formationSelected.FormationBlocksList;
			}
			// Reloading the editor with the rebuilt formation makes later edits start from the
			// saved state rather than the one loaded by Open.
			formationBlockEditorControl.Open(formationSelected, savedFormationBlocks);
			splitContainer1.Panel1.Controls.Clear();
			splitContainer1.Panel1.Controls.Add(formationBlockEditorControl);
		}

		void OKbutton_Click(object sender, EventArgs e)
		{
			Formation formationToRefresh;
			if (this.formationBlockEditorControl.InstanceOfFormationBlocks != null)
			{
				savedFormationBlocks = formationBlockEditorControl.InstanceOfFormationBlocks;
				FormationWrite writeFormation = new FormationWrite(
					formationSelected.formationName,
					formationSelected.formationPriority,
					formationSelected.formationType,
					formationSelected.countArtillery,
					formationSelected.countCavalry,
					formationSelected.countInfantry,
					formationSelected.AllowedFactionsCount,
					formationSelected.AllowedFactions,
					formationBlockEditorControl.FormationBlocksCount,
					savedFormationBlocks,
					formationSelected);
				formationToRefresh = writeFormation.NewFormation;
				formationSelected = formationToRefresh;
			}
			else
			{
				formationSelected = this.formationBlockEditorControl.InstanceOfFormation;
			}
			this.Close();
		}

		void Cancelbutton_Click(object sender, EventArgs e)
		{
			// Cancel leaves formationSelected as it was after Open or the last Save, so
			// FormationSelected still returns that formation.
			this.Close();
		}

		public Formation FormationSelected {
			get { return this.formationSelected; }
		}
	}
}
