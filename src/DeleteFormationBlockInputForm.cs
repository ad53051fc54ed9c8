/*
 * Asks the user for the 1-based position of a formation block and removes that block through
 * Formation.DeleteFormationBlock. The text box handler keeps the raw text, and OK parses it into
 * deletedBlockPositionNumber and closes the form. DeleteFormationBlock later acts on that stored
 * number, so it deletes only when it runs after an OK that held a positive integer. Cancel closes
 * the form without touching the stored number.
 */
namespace ETW_Formations_Extractor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class DeleteFormationBlockInputForm : Form
    {
        /// <summary>
        /// Formation and block list to act on; DeleteFormationBlock replaces both with its own
        /// arguments on every call.
        /// </summary>
        private Formation instanceOfFormation;
        private FormationBlocks instanceOfFormationBlocks;
        private int formationBlocksCount;
        private string deletedBlockString;
        /// <summary>
        /// 1-based position chosen by OK: 0 at start, -1 after a delete, and any value of 0 or
        /// below means no delete.
        /// </summary>
        private int deletedBlockPositionNumber;

        private System.Windows.Forms.Button Cancelbutton;
        private System.Windows.Forms.TextBox blockNumberTextBox;
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.Label blockNumberLabel;

        private System.ComponentModel.IContainer components = null;

        //Constructor
        public DeleteFormationBlockInputForm()
        {
            InitializeComponent();
        }

        //Constructor
        internal DeleteFormationBlockInputForm(Formation formation, FormationBlocks formationBlocks)
        {
            InitializeComponent();
            Open(formation, formationBlocks);
        }

        //Aux function
        internal void Open(Formation formation, FormationBlocks formationBlocks)
        {
            instanceOfFormation = formation;
            instanceOfFormationBlocks = formationBlocks;
        }

        //delete formation block number procedure
        public FormationBlocks DeleteFormationBlock(Formation formation, FormationBlocks blocks)
        {
            instanceOfFormation = formation;
            instanceOfFormationBlocks = blocks;
            // Cast throws InvalidCastException for an item that is not a FormationBlock. For
            // blocks [A, B, C] and an entry of 2, count 3 and position 2 go to
            // Formation.DeleteFormationBlock, and the position is not compared with the count
            // here.
            formationBlocksCount = blocks.Cast<FormationBlock>().Count();

            FormationBlocks newblocks = instanceOfFormationBlocks;

            if (deletedBlockPositionNumber > 0)
            {
                newblocks = instanceOfFormation.DeleteFormationBlock(instanceOfFormationBlocks, formationBlocksCount, deletedBlockPositionNumber);

                // Reset so a later Cancel does not delete the same position again.
                deletedBlockPositionNumber = -1;
            }
            return newblocks;
        }

        private void blockNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            deletedBlockString = blockNumberTextBox.Text;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            int selectedBlock;
            // Text that never changed is still null and fails to parse, as text like "abc" does,
            // so both give 0 and no delete follows; "-2" parses and is kept, with the same result.
            if (!Int32.TryParse(deletedBlockString, out selectedBlock)) selectedBlock = 0;

            deletedBlockPositionNumber = selectedBlock;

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
            this.blockNumberTextBox = new System.Windows.Forms.TextBox();
            this.OKbutton = new System.Windows.Forms.Button();
            this.blockNumberLabel = new System.Windows.Forms.Label();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // blockNumberTextBox
            // 
            this.blockNumberTextBox.Location = new System.Drawing.Point(287, 99);
            this.blockNumberTextBox.Name = "blockNumberTextBox";
            this.blockNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.blockNumberTextBox.TabIndex = 1;
            this.blockNumberTextBox.TextChanged += new System.EventHandler(this.blockNumberTextBox_TextChanged);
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
            // blockNumberLabel
            // 
            this.blockNumberLabel.AutoSize = true;
            this.blockNumberLabel.Location = new System.Drawing.Point(39, 99);
            this.blockNumberLabel.Name = "blockNumberLabel";
            this.blockNumberLabel.Size = new System.Drawing.Size(181, 26);
            this.blockNumberLabel.TabIndex = 5;
            this.blockNumberLabel.Text = "Number of the Formation Block to Delete\r\n(i.e. Position in the List of Formation B" +
    "locks)";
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
            // deleteFormationBlockInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 271);
            this.Controls.Add(this.blockNumberLabel);
            this.Controls.Add(this.Cancelbutton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.blockNumberTextBox);
            this.Name = "DeleteFormationBlockInputForm";
            this.Text = "deleteFormationBlockInputForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
