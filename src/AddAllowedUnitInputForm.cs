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
	/// It also defines the action for the Add Allowed Unit action.
	/// </remarks>
	public class AddAllowedUnitInputForm : Form
	{
		private TextBox unitNumberTextBox;
		private TextBox unitPriorityTextBox;
		private System.Windows.Forms.Button OKbutton;
		private Label unitNumberLabel;
		private Label unitPriorityLabel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private ComboBox unitNameComboBox;
		private Label unitNameLabel;

		private FormationBlock instanceOfFormationBlock;
		private AllowedUnits instanceOfAllowedUnits;
		private int allowedUnitsCount;
		private string unitNumberString;
		private string unitPriorityString;
		private AllowedUnit newAllowedUnit;
		private int unitNumber;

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
			this.unitPriorityTextBox = new System.Windows.Forms.TextBox();
			this.OKbutton = new System.Windows.Forms.Button();
			this.unitNumberLabel = new System.Windows.Forms.Label();
			this.unitPriorityLabel = new System.Windows.Forms.Label();
			this.unitNumberTextBox = new System.Windows.Forms.TextBox();
			this.unitNameComboBox = new System.Windows.Forms.ComboBox();
			this.unitNameLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Button Cancelbutton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Cancelbutton
			// 
			Cancelbutton.Location = new System.Drawing.Point(287, 213);
			Cancelbutton.Name = "Cancelbutton";
			Cancelbutton.Size = new System.Drawing.Size(75, 23);
			Cancelbutton.TabIndex = 3;
			Cancelbutton.Text = "Cancel";
			Cancelbutton.UseVisualStyleBackColor = true;
			Cancelbutton.Click += new System.EventHandler(this.Cancelbutton_Click);
			// 
			// unitPriorityTextBox
			// 
			this.unitPriorityTextBox.Location = new System.Drawing.Point(287, 139);
			this.unitPriorityTextBox.Name = "unitPriorityTextBox";
			this.unitPriorityTextBox.Size = new System.Drawing.Size(100, 20);
			this.unitPriorityTextBox.TabIndex = 1;
			this.unitPriorityTextBox.TextChanged += new System.EventHandler(this.unitPriorityTextBox_TextChanged);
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
			// unitNumberLabel
			// 
			this.unitNumberLabel.AutoSize = true;
			this.unitNumberLabel.Location = new System.Drawing.Point(39, 82);
			this.unitNumberLabel.Name = "unitNumberLabel";
			this.unitNumberLabel.Size = new System.Drawing.Size(170, 13);
			this.unitNumberLabel.TabIndex = 4;
			this.unitNumberLabel.Text = "Number of the Allowed Unit to Add";
			// 
			// unitPriorityLabel
			// 
			this.unitPriorityLabel.AutoSize = true;
			this.unitPriorityLabel.Location = new System.Drawing.Point(39, 146);
			this.unitPriorityLabel.Name = "unitPriorityLabel";
			this.unitPriorityLabel.Size = new System.Drawing.Size(140, 13);
			this.unitPriorityLabel.TabIndex = 5;
			this.unitPriorityLabel.Text = "Created Allowed Unit Priority";
			// 
			// unitNumberTextBox
			// 
			this.unitNumberTextBox.Location = new System.Drawing.Point(287, 75);
			this.unitNumberTextBox.Name = "unitNumberTextBox";
			this.unitNumberTextBox.Size = new System.Drawing.Size(100, 20);
			this.unitNumberTextBox.TabIndex = 0;
			this.unitNumberTextBox.TextChanged += new System.EventHandler(this.unitNumberTextBox_TextChanged);
			// 
			// unitNameComboBox
			// 
			this.unitNameComboBox.FormattingEnabled = true;
			this.unitNameComboBox.Items.AddRange(new object[] {
            "00 artillery_fixed",
            "01 artillery_foot",
            "02 artillery_horse",
            "03 cavalry_camels",
            "04 cavalry_heavy",
            "05 cavalry_irregular",
            "06 cavalry_lancers",
            "07 cavalry_light",
            "08 cavalry_missile",
            "09 cavalry_standard",
            "10 dragoons",
            "11 elephants",
            "12 general",
            "13 infantry_berserker",
            "14 infantry_elite",
            "15 infantry_grenadiers",
            "16 infantry_irregulars",
            "17 infantry_light",
            "18 infantry_line",
            "19 infantry_melee",
            "20 infantry_militia",
            "21 infantry_mob",
            "22 infantry_skirmishers",
            "23 naval_admiral",
            "24 naval_bomb_ketch",
            "25 naval_brig",
            "26 naval_dhow",
            "27 naval_fifth_rate",
            "28 naval_first_rate",
            "29 naval_fourth_rate",
            "30 naval_galleon",
            "31 naval_heavy_galley",
            "32 naval_indiaman",
            "33 naval_light_galley",
            "34 naval_lugger",
            "35 naval_medium_galley",
            "36 naval_over_first_rate",
            "37 naval_razee",
            "38 naval_rocket_ship",
            "39 naval_second_rate",
            "40 naval_sixth_rate",
            "41 naval_sloop",
            "42 naval_steam_ship",
            "43 naval_third_rate",
            "44 naval_xebec",
            "45 nobody",
            "46 any"});
			this.unitNameComboBox.Location = new System.Drawing.Point(170, 26);
			this.unitNameComboBox.Name = "unitNameComboBox";
			this.unitNameComboBox.Size = new System.Drawing.Size(238, 21);
			this.unitNameComboBox.TabIndex = 6;
			this.unitNameComboBox.SelectedIndexChanged += new System.EventHandler(this.unitNameComboBox_SelectedIndexChanged);
			// 
			// unitNameLabel
			// 
			this.unitNameLabel.AutoSize = true;
			this.unitNameLabel.Location = new System.Drawing.Point(39, 26);
			this.unitNameLabel.Name = "unitNameLabel";
			this.unitNameLabel.Size = new System.Drawing.Size(78, 13);
			this.unitNameLabel.TabIndex = 7;
			this.unitNameLabel.Text = "unitNameLabel";
			// 
			// AddAllowedUnitInputForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(429, 271);
			this.Controls.Add(this.unitNameLabel);
			this.Controls.Add(this.unitNameComboBox);
			this.Controls.Add(this.unitPriorityLabel);
			this.Controls.Add(this.unitNumberLabel);
			this.Controls.Add(Cancelbutton);
			this.Controls.Add(this.OKbutton);
			this.Controls.Add(this.unitPriorityTextBox);
			this.Controls.Add(this.unitNumberTextBox);
			this.Name = "AddAllowedUnitInputForm";
			this.Text = "AddAllowedUnitInputForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// Calls InitializeComponent.
		/// </remarks>
		public AddAllowedUnitInputForm()
		{
			InitializeComponent();
		}

		internal AddAllowedUnitInputForm(FormationBlock block, AllowedUnits allowedUnits)
		{
			InitializeComponent();
			// Open only records the block and list. Nothing is added until AddAllowedUnit is
			// called.
			Open(block, allowedUnits);
		}

		#region Open

		// Secondary constructor overloads.
		internal void Open(FormationBlock block, AllowedUnits allowedUnits)
		{
			instanceOfFormationBlock = block;
			instanceOfAllowedUnits = allowedUnits;

		}

		#endregion


		/// <summary>
		/// The class method for adding a new allowed unit.
		/// </summary>
		/// <remarks>
		/// Is called from the UI.
		/// </remarks>
		/// <param name="block">The ETW formation block.</param>
		/// <param name="units">The array of allowed units.</param>
		/// <returns></returns>
		public AllowedUnits AddAllowedUnit(FormationBlock block, AllowedUnits units)
		{
			// Stores the block and list, then appends the unit built by the OK button, once; after
			// Cancel there is none, and the list is returned as it was.
			instanceOfFormationBlock = block;
			instanceOfAllowedUnits = units;
			allowedUnitsCount = units.Cast<AllowedUnit>().Count();
			if (newAllowedUnit == null)
				return units;

			// The new unit's number is one past the current count, so it goes at the end: with 4
			// allowed units it becomes number 5.
			unitNumber = allowedUnitsCount + 1;
			AllowedUnits newAllowedUnits =
				instanceOfFormationBlock.AddAllowedUnit(newAllowedUnit, instanceOfAllowedUnits,
					allowedUnitsCount, unitNumber);
			newAllowedUnit = null;

			return newAllowedUnits;
		}

		#region Text Box response methods

		// Text box reading delegates.

		// this TextChanged value are automatically generated. Put cursor over text in
		// InitializeComponent method, and right-click for options.
		private void unitNumberTextBox_TextChanged(object sender, EventArgs e)
		{
			unitNumberString = this.unitNumberTextBox.Text;
		}

		private void unitPriorityTextBox_TextChanged(object sender, EventArgs e)
		{
			unitPriorityString = this.unitPriorityTextBox.Text;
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
			// The strings hold the text boxes' contents only after their TextChanged has fired. An
			// untouched box leaves a null string; that, or text that is not a number, leaves the
			// dialog open and nothing is stored.
			uint unitClassID;
			// Single.TryParse follows the current culture, so the decimal separator it expects
			// depends on the machine's settings.
			float priority;
			if (!UInt32.TryParse(unitNumberString, out unitClassID) || !Single.TryParse(unitPriorityString, out priority))
				return;
			newAllowedUnit = new AllowedUnit(unitClassID, priority);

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


		// Actions associated with changing the selection in a combobox.
		private void unitNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each entry starts with its code: "18 infantry_line" puts 18 in the number box, which
			// OK reads as the new unit's class ID.
			this.unitNumberTextBox.Text = ((string)this.unitNameComboBox.SelectedItem).Split(' ')[0];
		}
		#endregion
	}
}
