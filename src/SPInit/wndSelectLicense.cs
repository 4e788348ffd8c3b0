/*
 * Shows the license rows in a read-only grid and returns the picked row's file path.
 * SetLicenseList copies rows into the form's own dataset before ShowDialog.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SPInit
{
    public partial class wndSelectLicense : Form
    {
        public wndSelectLicense()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stays empty unless the button is clicked, and the caller reads empty as cancellation.
        /// </summary>
        public string LicenseFileName = "";

        private void wndSelectLicense_Load(object sender, EventArgs e)
        {

        }

        public void SetLicenseList(dsLicense ds)
        {
            dsLicense.Clear();
            dsLicense.LicenseList.Merge(ds.LicenseList);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            dsLicense.LicenseListRow r = (dsLicense.LicenseListRow)((System.Data.DataRowView)dataGridView1.CurrentRow.DataBoundItem).Row;
            LicenseFileName = r.filename;
            this.DialogResult = DialogResult.OK;
        }
    }
}
