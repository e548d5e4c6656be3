using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace Bravalio.OL
{
    /// <summary>
    /// Lists the reminders of every folder of every store within the range of days in StaticData,
    /// sorted by start; the filter and options dialogs act on this list.
    /// </summary>
    public partial class frmRemind : Form
    {
        public delegate void delSetStatus(long pType, string pText);

        // Written by frmGetFilter: the column and text to filter by; a null selectedHeader marks a
        // cancelled dialog.
        public string selectedHeader;
        public string pubFilter;

        DataView dvItems;

        public frmRemind()
        {
            InitializeComponent();
        }

        private void frmRemind_Load(object sender, EventArgs e)
        {
            // Saved options replace the values in use; -1 means the option was never saved.
            Options o = new Options();
            if (o.DaysBackwards != -1)
                StaticData.DaysBackwards = o.DaysBackwards;
            if (o.DaysForward != -1)
                StaticData.DaysForward = o.DaysForward;
            FillList();
        }

        private void SetStatus(long pType, string pText)
        {
            laStatus.Text = pText;
            statusStrip1.Refresh();
        }

        /// <summary>
        /// Reads the appointment and task folders of all stores from the start of the first day to the
        /// end of the last day of the range; a filter set before stays in force.
        /// </summary>
        private void FillList()
        {
            DateTime dtFrom = DateTime.Today.AddDays(-StaticData.DaysBackwards);
            DateTime dtTo = DateTime.Today.AddDays(StaticData.DaysForward + 1).AddTicks(-1);
            OLItemTable tbItems = new OLItemTable();
            OLFolders folders = new OLFolders();
            folders.Refresh(AddinModule.CurrentInstance);
            foreach (OLFolders.strFolder sfolder in folders.FoldersList)
            {
                if (sfolder.Folder.DefaultItemType == OlItemType.olAppointmentItem)
                {
                    OLAppointments appointments = new OLAppointments(sfolder.Folder);
                    appointments.From = dtFrom;
                    appointments.To = dtTo;
                    appointments.OnlyReminderSet = true;
                    appointments.Refresh(SetStatus);
                    // Select leaves out the rows deleted as duplicates.
                    foreach (DataRow row in appointments.Items.Select())
                        tbItems.olImportRow(row);
                }
                else if (sfolder.Folder.DefaultItemType == OlItemType.olTaskItem)
                {
                    OLTasks tasks = new OLTasks(sfolder.Folder);
                    tasks.From = dtFrom;
                    tasks.To = dtTo;
                    tasks.OnlyReminderSet = true;
                    tasks.Refresh(SetStatus);
                    foreach (DataRow row in tasks.Items.Select())
                        tbItems.olImportRow(row);
                }
            }
            dvItems = new DataView(tbItems, dvItems == null ? "" : dvItems.RowFilter, "Start", DataViewRowState.CurrentRows);
            dgItems.DataSource = dvItems;
            dgItems.Columns["EntryID"].Visible = false;
            SetStatus(0, "");
        }

        private void buRefresh_Click(object sender, EventArgs e)
        {
            FillList();
        }

        private void buFilter_Click(object sender, EventArgs e)
        {
            List<string> headers = new List<string>();
            foreach (DataGridViewColumn column in dgItems.Columns)
                if (column.Visible)
                    headers.Add(column.Name);
            using (frmGetFilter filter = new frmGetFilter(headers, selectedHeader, pubFilter, this))
                filter.ShowDialog(this);
            // The text is matched as it is: quotes are doubled, and * % [ ] are put in brackets so
            // that LIKE takes them literally.
            if (selectedHeader != null)
                dvItems.RowFilter = pubFilter == "" ? "" : "CONVERT([" + selectedHeader + "], 'System.String') LIKE '%" + Regex.Replace(pubFilter, @"[*%\[\]]", "[$0]").Replace("'", "''") + "%'";
        }

        private void buOptions_Click(object sender, EventArgs e)
        {
            using (frmOptions options = new frmOptions())
                options.ShowDialog(this);
            FillList();
        }
    }
}
