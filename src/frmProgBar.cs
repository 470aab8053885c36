/*
 * Dialog with a picture, a label and two progress bars whose public controls callers update;
 * Cancel only closes it.
 */
using System;
using System.Windows.Forms;

namespace PhotoMatch
{
    public partial class frmProgBar : Form
    {
        public frmProgBar()
        {
            InitializeComponent();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmProgBar_Load(object sender, EventArgs e)
        {
        }
    }
}
