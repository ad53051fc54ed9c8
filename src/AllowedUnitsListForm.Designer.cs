namespace ETW_Formations_Extractor
{
    partial class AllowedUnitsListForm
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
            saveButton = new System.Windows.Forms.Button();
            OKbutton = new System.Windows.Forms.Button();
            Cancelbutton = new System.Windows.Forms.Button();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // saveButton
            // 
            saveButton.Location = new System.Drawing.Point(105, 18);
            saveButton.Name = "saveButton";
            saveButton.Size = new System.Drawing.Size(194, 23);
            saveButton.TabIndex = 1;
            saveButton.Text = "Save and Refresh";
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += saveButton_Click;
            // 
            // OKbutton
            // 
            OKbutton.Location = new System.Drawing.Point(848, 18);
            OKbutton.Name = "OKbutton";
            OKbutton.Size = new System.Drawing.Size(75, 23);
            OKbutton.TabIndex = 2;
            OKbutton.Text = "OK";
            OKbutton.UseVisualStyleBackColor = true;
            OKbutton.Click += OKbutton_Click;
            // 
            // Cancelbutton
            // 
            Cancelbutton.Location = new System.Drawing.Point(1035, 18);
            Cancelbutton.Name = "Cancelbutton";
            Cancelbutton.Size = new System.Drawing.Size(75, 23);
            Cancelbutton.TabIndex = 3;
            Cancelbutton.Text = "Cancel";
            Cancelbutton.UseVisualStyleBackColor = true;
            Cancelbutton.Click += Cancelbutton_Click;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(saveButton);
            splitContainer1.Panel2.Controls.Add(Cancelbutton);
            splitContainer1.Panel2.Controls.Add(OKbutton);
            splitContainer1.Size = new System.Drawing.Size(1171, 650);
            splitContainer1.SplitterDistance = 582;
            splitContainer1.TabIndex = 4;
            // 
            // AllowedUnitsListForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1171, 650);
            Controls.Add(splitContainer1);
            Name = "AllowedUnitsListForm";
            Text = "FormationBlocksListForm";
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.Button Cancelbutton;
private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
