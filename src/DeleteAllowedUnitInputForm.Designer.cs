using System.Windows.Forms;

namespace ETW_Formations_Extractor
{
    partial class DeleteAllowedUnitInputForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.OKbutton = new System.Windows.Forms.Button();
            this.unitNumberLabel = new System.Windows.Forms.Label();
            this.unitNumberTextBox = new System.Windows.Forms.TextBox();
            this.unitNameComboBox = new System.Windows.Forms.ComboBox();
            this.unitNameLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.Location = new System.Drawing.Point(287, 213);
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size(75, 23);
            this.Cancelbutton.TabIndex = 3;
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.UseVisualStyleBackColor = true;
            this.Cancelbutton.Click += new System.EventHandler(Cancelbutton_Click);
            // 
            // OKbutton
            // 
            this.OKbutton.Location = new System.Drawing.Point(42, 213);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(75, 23);
            this.OKbutton.TabIndex = 2;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(OKbutton_Click);
            // 
            // unitNumberLabel
            // 
            this.unitNumberLabel.AutoSize = true;
            this.unitNumberLabel.Location = new System.Drawing.Point(39, 82);
            this.unitNumberLabel.Name = "unitNumberLabel";
            this.unitNumberLabel.Size = new System.Drawing.Size(170, 13);
            this.unitNumberLabel.TabIndex = 4;
            this.unitNumberLabel.Text = "Number of the Allowed Unit to Delete";
            // 
            // unitNumberTextBox
            // 
            this.unitNumberTextBox.Location = new System.Drawing.Point(287, 75);
            this.unitNumberTextBox.Name = "unitNumberTextBox";
            this.unitNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.unitNumberTextBox.TabIndex = 0;
            this.unitNumberTextBox.TextChanged += new System.EventHandler(unitNumberTextBox_TextChanged);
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
            this.unitNameComboBox.SelectedIndexChanged += new System.EventHandler(unitNameComboBox_SelectedIndexChanged);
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
            // DeleteAllowedUnitInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 271);
            this.Controls.Add(this.unitNameLabel);
            this.Controls.Add(this.unitNameComboBox);
            this.Controls.Add(this.unitNumberLabel);
            this.Controls.Add(this.Cancelbutton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.unitNumberTextBox);
            this.Name = "DeleteAllowedUnitInputForm";
            this.Text = "DeleteAllowedUnitInputForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox unitNumberTextBox;
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.Button Cancelbutton;
        private System.Windows.Forms.Label unitNumberLabel;
        private System.Windows.Forms.ComboBox unitNameComboBox;
        private System.Windows.Forms.Label unitNameLabel;
        FormationBlock instanceOfFormationBlock;
        AllowedUnits instanceOfAllowedUnits;
        int allowedUnitsCount;
        string unitNumberString;
        int unitNumber;        
    }
}
