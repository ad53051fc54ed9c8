using System;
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
            // Read from the block at call time, so a count that changed since the form was opened
            // is still honoured.
            this.allowedUnitsCount = (int)block.AllowedUnitsCount;
            // Uses whatever unitNumber the OK handler last stored; if OK was never accepted it is
            // still 0, so entry 0 is the one passed on.
            AllowedUnits returnValue = this.instanceOfFormationBlock.DeleteAllowedUnit(this.instanceOfAllowedUnits, this.allowedUnitsCount, this.unitNumber);
            return returnValue;
        }

        void unitNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            // Cached here because OK parses this copy, not the text box.
            this.unitNumberString = this.unitNumberTextBox.Text;
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            int tempInt;
            // Text that is empty, null or not a whole number leaves the dialog open and unitNumber
            // unchanged.
            if (!int.TryParse(this.unitNumberString, out tempInt))
            {
                return;
            }
            this.unitNumber = tempInt;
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
