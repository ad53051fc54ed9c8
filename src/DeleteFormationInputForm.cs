/*
 * Asks the user for the 1-based position of a formation and removes that formation through
 * Groupformations.DeleteFormation. OK accepts the typed number only when it names a position in
 * the list held at that moment, and stores it in formationNumber. DeleteFormation, called
 * afterwards, deletes at that position when it is positive and returns the list from
 * Groupformations; otherwise it returns the list it was given. The list must be set through the
 * two-argument constructor or Open before OK is clicked, because OK walks it.
 */
namespace ETW_Formations_Extractor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class DeleteFormationInputForm : Form
    {
        private Groupformations instanceOfGroupformations;
        private FormationsList instanceOfFormationsList;
        /// <summary>
        /// Set from Groupformations.FormationsCount by Open, then recounted from the passed list in
        /// DeleteFormation; the recounted value is the one sent on.
        /// </summary>
        private int formationsCount;
        private string formationNumberString;
        /// <summary>
        /// Chosen 1-based position: 0 at start, -1 after a delete, and any value of 0 or below
        /// means no delete.
        /// </summary>
        private int formationNumber;

        private System.Windows.Forms.Button Cancelbutton;
        private System.Windows.Forms.TextBox formationNumberTextBox;
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.Label formationNumberLabel;

        private System.ComponentModel.IContainer components = null;

        //Constructor
        public DeleteFormationInputForm()
        {
            InitializeComponent();
        }

        //Constructor
        internal DeleteFormationInputForm(Groupformations instanceOfGroupformations, FormationsList instanceOfFormationsList)
        {
            InitializeComponent();
            Open(instanceOfGroupformations, instanceOfFormationsList);
        }

        //Aux function
        internal void Open(Groupformations groupformations, FormationsList formations)
        {
            instanceOfGroupformations = groupformations;
            instanceOfFormationsList = formations;
            formationsCount = groupformations.FormationsCount;
        }


        //delete formation procedure
        public FormationsList DeleteFormation(Groupformations groupformations, FormationsList formations)
        {
            instanceOfGroupformations = groupformations;
            instanceOfFormationsList = formations;
            // Cast throws InvalidCastException if an item is not a Formation.
            formationsCount = formations.Cast<Formation>().Count();

            FormationsList newFormations = instanceOfFormationsList;

            if (formationNumber > 0)
            {
                newFormations = instanceOfGroupformations.DeleteFormation(instanceOfFormationsList, formationsCount, formationNumber);

                // Reset so a later Cancel does not delete the same position again.
                formationNumber = -1;
            }
            return newFormations;
        }

        private void formationNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            formationNumberString = formationNumberTextBox.Text;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            int selectedFormationNumber;
            // Null text (the box was never edited) or non-numeric text parses as 0, which matches
            // no position.
            if (!Int32.TryParse(formationNumberString, out selectedFormationNumber)) selectedFormationNumber = 0;

            // Counts positions while walking the list, so formationNumber is set only for 1 up to
            // the list's count. With three formations, "2" sets 2, while "0" or "5" leave
            // formationNumber as it was.
            int i = 0;
            foreach (Formation formation in instanceOfFormationsList)
            {
                i++;
                if (selectedFormationNumber == i)
                {
                    formationNumber = i;
                }
            }
            this.Close();
        }

        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //Dispose de ações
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
            this.formationNumberLabel = new System.Windows.Forms.Label();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // 
            // formationNumberTextBox
            // 
            this.formationNumberTextBox.Location = new System.Drawing.Point(287, 99);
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
            // formationNumberLabel
            // 
            this.formationNumberLabel.AutoSize = true;
            this.formationNumberLabel.Location = new System.Drawing.Point(39, 99);
            this.formationNumberLabel.Name = "formationNumberLabel";
            this.formationNumberLabel.Size = new System.Drawing.Size(181, 26);
            this.formationNumberLabel.TabIndex = 5;
            this.formationNumberLabel.Text = "Number of the Formation to Delete\r\n(i.e. Position in the List of Formations)";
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
            // deleteFormationInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 271);
            this.Controls.Add(this.formationNumberLabel);
            this.Controls.Add(this.Cancelbutton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.formationNumberTextBox);
            this.Name = "DeleteFormationInputForm";
            this.Text = "deleteFormationInputForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
            }
        }
