namespace ETW_Formations_Extractor
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// This class defines the input form, and defines responses to user actions on the form.
	/// </summary>
	/// <remarks>
	/// It also defines the action for the Clone Formation action.
	/// </remarks>
	public class CloneFormationInputForm : Form
	{
		private TextBox formationNamedTextBox;
		private System.Windows.Forms.Button Cancelbutton;
		private TextBox formationNumberTextBox;
		private System.Windows.Forms.Button OKbutton;
		private Label formationNamedLabel;
		private Label formationNumberLabel;
		private Groupformations instanceOfGroupformations;
		private FormationsList instanceOfFormationsList;
		private int formationsCount;
		private string formationNamedString;
		private string formationNumberString;
		private Formation formationNamed;
		private int formationNumber;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.formationNumberTextBox = new System.Windows.Forms.TextBox();
			this.OKbutton = new System.Windows.Forms.Button();
			this.formationNamedLabel = new System.Windows.Forms.Label();
			this.formationNumberLabel = new System.Windows.Forms.Label();
			this.formationNamedTextBox = new System.Windows.Forms.TextBox();
			this.Cancelbutton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// formationNumberTextBox
			// 
			this.formationNumberTextBox.Location = new System.Drawing.Point(287, 122);
			this.formationNumberTextBox.Name = "formationNumberTextBox";
			this.formationNumberTextBox.Size = new System.Drawing.Size(100, 20);
			this.formationNumberTextBox.TabIndex = 1;
			this.formationNumberTextBox.TextChanged += new System.EventHandler(this.formationNumberTextBox_TextChanged);
			// 
			// OKbutton
			// 
			this.OKbutton.Location = new System.Drawing.Point(42, 213);
			this.OKbutton.Name = "OKbutton";
			this.OKbutton.Size = new System.Drawing.Size(75, 23);
			this.OKbutton.TabIndex = 2;
			this.OKbutton.Text = "OK";
			this.OKbutton.UseVisualStyleBackColor = true;
			this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
			// 
			// formationNamedLabel
			// 
			this.formationNamedLabel.AutoSize = true;
			this.formationNamedLabel.Location = new System.Drawing.Point(39, 67);
			this.formationNamedLabel.Name = "formationNamedLabel";
			this.formationNamedLabel.Size = new System.Drawing.Size(162, 13);
			this.formationNamedLabel.TabIndex = 4;
			this.formationNamedLabel.Text = "Number of the Formation to Copy";
			// 
			// formationNumberLabel
			// 
			this.formationNumberLabel.AutoSize = true;
			this.formationNumberLabel.Location = new System.Drawing.Point(39, 122);
			this.formationNumberLabel.Name = "formationNumberLabel";
			this.formationNumberLabel.Size = new System.Drawing.Size(181, 26);
			this.formationNumberLabel.TabIndex = 5;
			this.formationNumberLabel.Text = "Created Formation Number \r\n(i.e. Position in the List of Formations)";
			// 
			// formationNamedTextBox
			// 
			this.formationNamedTextBox.Location = new System.Drawing.Point(287, 60);
			this.formationNamedTextBox.Name = "formationNamedTextBox";
			this.formationNamedTextBox.Size = new System.Drawing.Size(100, 20);
			this.formationNamedTextBox.TabIndex = 0;
			this.formationNamedTextBox.TextChanged += new System.EventHandler(this.formationNamedTextBox_TextChanged);
			// 
			// Cancelbutton
			// 
			this.Cancelbutton.Location = new System.Drawing.Point(287, 213);
			this.Cancelbutton.Name = "Cancelbutton";
			this.Cancelbutton.Size = new System.Drawing.Size(75, 23);
			this.Cancelbutton.TabIndex = 3;
			this.Cancelbutton.Text = "Cancel";
			this.Cancelbutton.UseVisualStyleBackColor = true;
			this.Cancelbutton.Click += new System.EventHandler(this.Cancelbutton_Click);
			// 
			// cloneFormationInputForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(429, 271);
			this.Controls.Add(this.formationNumberLabel);
			this.Controls.Add(this.formationNamedLabel);
			this.Controls.Add(this.Cancelbutton);
			this.Controls.Add(this.OKbutton);
			this.Controls.Add(this.formationNumberTextBox);
			this.Controls.Add(this.formationNamedTextBox);
			this.Name = "CloneFormationInputForm";
			this.Text = "cloneFormationInputForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// Calls InitializeComponent.
		/// </remarks>
		public CloneFormationInputForm()
		{
			InitializeComponent();
		}
		internal CloneFormationInputForm(Groupformations instanceOfGroupformations, FormationsList instanceOfFormationsList)
		{
			InitializeComponent();
			Open(instanceOfGroupformations, instanceOfFormationsList);
		}

		// Secondary constructor overloads.
		internal void Open(Groupformations groupformations, FormationsList formations)
		{
			instanceOfGroupformations = groupformations;
			instanceOfFormationsList = formations;
			// CloneFormation reads this count again, so the value used for the range check is the
			// one current at clone time.
			formationsCount = groupformations.FormationsCount;

		}

		/// <summary>
		/// Adds a new formation to the list of ETW formations.
		/// </summary>
		/// <param name="groupformations">The groupFormations containing the list of ETW formations.</param>
		/// <param name="formations">The array of ETW formations.</param>
		/// <returns></returns>
		public FormationsList CloneFormation(Groupformations groupformations, FormationsList formations)
		{
			instanceOfGroupformations = groupformations;
			instanceOfFormationsList = formations;
			formationsCount = formations.Cast<Formation>().Count();
			FormationsList newFormations = instanceOfFormationsList;
			// Valid positions run from 1 to count + 1, where count + 1 appends. With 10
			// formations, 1 to 11 are accepted. Any other value, including 0 before OK, returns
			// the list unchanged.
			if (formationNumber > 0 && formationNumber < (formationsCount + 2))
			{
				// this is getting the exact number placement .
				newFormations = instanceOfGroupformations.AddFormation(
					formationNamed, instanceOfFormationsList, formationsCount, formationNumber);

				// Reset to -1 so a repeated call without another OK press does not add a second
				// copy.
				formationNumber = -1;
			}

			return newFormations;
		}

		#region Text Box response methods

		// Text box reading delegates.

		// this TextChanged value are automatically generated. Put cursor over text in
		// InitializeComponent method, and right-click for options.
		private void formationNamedTextBox_TextChanged(object sender, EventArgs e)
		{
			formationNamedString = this.formationNamedTextBox.Text;
		}

		private void formationNumberTextBox_TextChanged(object sender, EventArgs e)
		{
			formationNumberString = this.formationNumberTextBox.Text;
		}
		#endregion

		#region Buttons and Close actions

		// Button delegates.
		// These button actions are generated by hovering over the button in InitializeComponent,
		// right-clicking and choosing generate a button.

		/// <summary>
		/// A method for the OK button action.
		/// </summary>
		/// <remarks>
		///This closes this form and saves the values entered in the text boxes.
		/// </remarks>
		private void OKbutton_Click(object sender, EventArgs e)
		{
			// Both boxes must hold whole numbers, and the first must match a formation. A box never
			// edited leaves its string null; then, as for any other bad entry, the dialog stays open.
			int templateFormationNumber, newFormationNumber;
			if (!int.TryParse(formationNamedString, out templateFormationNumber) || !int.TryParse(formationNumberString, out newFormationNumber)
				|| templateFormationNumber < 1 || templateFormationNumber > instanceOfFormationsList.Cast<Formation>().Count())
				return;
			int i = 0;
			// Formation numbers typed by the user are 1-based in enumeration order.
			foreach (Formation formation in instanceOfFormationsList)
			{
				i++;
				if (templateFormationNumber == i) { formationNamed = formation; }
			}
			formationNumber = newFormationNumber;

			this.Close();
		}

		/// <summary>
		/// A method for the Cancel button action.
		/// </summary>
		/// <remarks>
		/// This closes the form without saving the values entered in the text boxes.
		/// </remarks>
		private void Cancelbutton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion
	}
}
