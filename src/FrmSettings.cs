/*
 * Shows and edits pm.SenseLvl and pm.SearchStep. On load, the dialog copies the current values
 * into three radio buttons and a number box. OK writes them back and closes, and Cancel closes
 * without writing.
 */
using System;
using System.Windows.Forms;

namespace PhotoMatch
{
    /// <summary>
    /// Search settings: the sensitivity and the search step of pm.
    /// </summary>
    public partial class FrmSettings : Form
    {
        public photomatch pm;

        public FrmSettings()
        {
            InitializeComponent();
        }

        private void FrmSettings_Load(object sender, EventArgs e)
        {
            rdoHigh.Checked = pm.SenseLvl == 0;
            rdoMedium.Checked = pm.SenseLvl == 1;
            rdoLow.Checked = pm.SenseLvl == 2;
            nudStep.Value = pm.SearchStep;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The levels run 0 for high, 1 for medium and 2 for low; when neither high nor medium
            // is checked, 2 is sent.
            pm.setSenseLevel(rdoHigh.Checked ? 0 : rdoMedium.Checked ? 1 : 2);
            pm.SearchStep = (int)nudStep.Value;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
