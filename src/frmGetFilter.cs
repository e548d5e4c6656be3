/*
 * Small dialog that lets the user pick a column header and type filter text, then writes both back
 * into the frmRemind instance it was given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bravalio.OL
{
    public partial class frmGetFilter : Form
    {
        frmRemind form;
        /// <summary>
        /// headers must hold at least one entry, since the first one is selected when
        /// selectedheader is null or absent; focus starts in the filter box.
        /// </summary>
        public frmGetFilter(List<string> headers, string selectedheader, string filter, frmRemind reminderform)
        {
            InitializeComponent();
            form = reminderform;
            foreach (string s in headers)
                this.coHeaders.Items.Add(s);
            // The header is matched as a whole; one that is not in the list selects the first header.
            if (selectedheader != null && this.coHeaders.FindStringExact(selectedheader) != -1)
                this.coHeaders.SelectedIndex = this.coHeaders.FindStringExact(selectedheader);
            else
                this.coHeaders.SelectedIndex = 0;
            if (filter != null)
                this.txFilter.Text = filter;
            this.ActiveControl = this.txFilter;
        }

        private void buGo_Click(object sender, EventArgs e)
        {
            // Go copies the chosen header and the filter text into the reminder form's public
            // fields before closing.
            form.selectedHeader = this.coHeaders.SelectedItem.ToString();
            form.pubFilter = this.txFilter.Text;
            this.Close();
        }

        private void buCancel_Click(object sender, EventArgs e)
        {
            // Cancel clears only selectedHeader; pubFilter keeps its earlier value.
            form.selectedHeader = null;
            this.Close();
        }
    }
}
