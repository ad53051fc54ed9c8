using System;
using System.Linq;
using System.Windows.Forms;

namespace ETW_Formations_Extractor
{
    public partial class DeleteAllowedUnitInputForm : Form
    {
        public DeleteAllowedUnitInputForm()
        {
            InitializeComponent();
        }

        internal DeleteAllowedUnitInputForm(FormationBlock block, AllowedUnits allowedUnits)
        {
            InitializeComponent();
            this.Open(block, allowedUnits);
        }

        internal void Open(FormationBlock block, AllowedUnits allowedUnits)
        {
            this.instanceOfFormationBlock = block;
            this.instanceOfAllowedUnits = allowedUnits;
        }
        
        public AllowedUnits DeleteAllowedUnit(FormationBlock block, AllowedUnits units)
        {
            this.instanceOfFormationBlock = block;
            this.instanceOfAllowedUnits = units;
            // Counted from the list at call time, so a count that changed since the form was opened
            // is still honoured.
            this.allowedUnitsCount = units.Cast<AllowedUnit>().Count();
            // Only a position stored by OK is deleted, and only once; after Cancel, or before any
            // OK, the list is returned as it was.
            if (this.unitNumber <= 0)
                return units;
            AllowedUnits returnValue = this.instanceOfFormationBlock.DeleteAllowedUnit(this.instanceOfAllowedUnits, this.allowedUnitsCount, this.unitNumber);
            this.unitNumber = -1;
            return returnValue;
        }

        void unitNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            // Cached here because OK parses this copy, not the text box.
            this.unitNumberString = this.unitNumberTextBox.Text;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            int selectedUnitNumber;
            // Text that is empty, null or not a whole number leaves the dialog open and unitNumber
            // unchanged.
            if (!int.TryParse(this.unitNumberString, out selectedUnitNumber))
            {
                return;
            }
            this.unitNumber = selectedUnitNumber;
            this.Close();
        }

        void Cancelbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void unitNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
