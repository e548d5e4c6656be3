/*
 * Reads open Outlook tasks from one folder into an OLItemTable, filtered by a start-date range and
 * optionally by reminder. Refresh queries an Outlook Table with only the columns it needs and
 * walks its rows. For a recurring master it asks GetRecurrencesForOneMaster for matching
 * occurrences, found by subject through Items.Restrict. Other rows are copied by olImportRow. The
 * range and switch properties must be set before Refresh, which appends to Items and then deletes
 * rows that repeat an earlier subject and start. Both paths convert Outlook importance through
 * GetMyImportance.
 */
using System;
using System.Text;
using Microsoft.Office.Interop.Outlook;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using System.Resources;

namespace Bravalio.OL
{
    internal class OLTasks
    {
        #region Table code
        /// <summary>
        /// Values are the one-based Outlook Table column indexes, so their order must match the
        /// Columns.Add calls in Refresh; EntryID is 1 and Importance is 8.
        /// </summary>
        enum olTableEntries
        {
            EntryID = 1,
            Subject,
            ReminderSet,
            StartDate,
            DueDate,
            Categories,
            isRecurring,
            Importance
        }
        #endregion
        private MAPIFolder olFolder;
        private Table olTable;
        private Row olRow;
        /// <summary>
        /// Result table exposed through Items; Refresh appends rows to it and deletes duplicates
        /// from it.
        /// </summary>
        OLItemTable tbResultingItems = new OLItemTable();
        /// <summary>
        /// MinValue and MaxValue leave the range open on that side; a start equal to either bound
        /// counts as inside.
        /// </summary>
        System.DateTime lcFrom = System.DateTime.MinValue;
        System.DateTime lcTo = System.DateTime.MaxValue;
        bool lcOnlyReminderSet = false;
        bool lcIncludeRecurrences = true;
        bool lcCleanRecurrences = true;
        /// <summary>
        /// Scratch tables reused by GetRecurrencesForOneMaster and cleared at the start of each of
        /// its calls.
        /// </summary>
        OLItemTable allRecurrences = new OLItemTable();
        OLItemTable filteredRecurrences = new OLItemTable();

        Lib lib = new Lib();
        System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Bravalio.OL.Texte", System.Reflection.Assembly.GetExecutingAssembly());


        internal OLTasks(MAPIFolder pFolder)
        {
            olFolder = pFolder;
        }
        internal OLItemTable Items
        {
            get
            {
                return tbResultingItems;
            }
        }
        /// <summary>
        /// Set datetime property for starting point; DateTime.MinValue if not set
        /// </summary>
        internal DateTime From
        {
            set
            {
                lcFrom = value;
            }
            get
            {
                return lcFrom;
            }
        }
        /// <summary>
        /// Set datetime property for end point; DateTime.MaxValue if not set
        /// </summary>
        internal DateTime To
        {
            set
            {
                lcTo = value;
            }
            get
            {
                return lcTo;
            }
        }
        /// <summary>
        /// Include only items with reminder is true
        /// </summary>
        internal bool OnlyReminderSet
        {
            set
            {
                lcOnlyReminderSet = value;
            }
            get
            {
                return lcOnlyReminderSet;
            }
        }
        /// <summary>
        /// Include recurring items
        /// </summary>
        internal bool IncludeRecurrences
        {
            set
            {
                lcIncludeRecurrences = value;
            }
            get
            {
                return lcIncludeRecurrences;
            }
        }
        /// <summary>
        /// Clean up recurring items - show only next
        /// </summary>
        internal bool CleanRecurrences
        {
            set
            {
                lcCleanRecurrences = value;
            }
            get
            {
                return lcCleanRecurrences;
            }
        }
        /// <summary>
        /// Method to fill with tasks
        /// Nobody and nothing should write in the tasks table
        /// </summary>
        internal void Refresh(frmRemind.delSetStatus pSetStatus)
        {
            // Tasks at 100 percent complete are left out; with OnlyReminderSet the filter also
            // requires a set reminder.
            string criteria = "[PercentComplete] < 100";
            if (lcOnlyReminderSet) criteria += " AND [ReminderSet] = true";
            olTable = olFolder.GetTable(criteria);

            // The default columns are dropped and eight are added in the order the olTableEntries
            // indexes expect; adding, removing or reordering one means changing the enum to match.
            olTable.Columns.RemoveAll();
            olTable.Columns.Add("EntryID");
            olTable.Columns.Add("Subject");
            olTable.Columns.Add("ReminderSet");
            olTable.Columns.Add("StartDate");
            olTable.Columns.Add("DueDate");
            olTable.Columns.Add("Categories");
            olTable.Columns.Add("IsRecurring");
            olTable.Columns.Add("Importance");
            olTable.MoveToStart();
       
            // Rows are read newest start first.
            olTable.Sort("[StartDate]", ListSortDirection.Descending);

            while (!olTable.EndOfTable)
            {
                olRow = olTable.GetNextRow();

                // Each row reports its subject through the status callback before it is processed.
                pSetStatus(1,rm.GetString("Bearbeite") + " " + (string)olRow[(int)olTableEntries.Subject]);
                // A recurring master is expanded only when IncludeRecurrences is on; otherwise it
                // is handled like a single task in the else branch.
                if ((bool)olRow[(int)olTableEntries.isRecurring] && lcIncludeRecurrences)
                {
                    // Occurrences are matched by subject text, not by EntryID.
                    OLItemTable recurrences = this.GetRecurrencesForOneMaster((string)olRow[(int)olTableEntries.Subject]);
                    if (recurrences.Rows.Count > 0)
                    {
                        for (int i = 0; i < recurrences.Rows.Count; i++)
                            tbResultingItems.ImportRow(recurrences.Rows[i]);
                        // With CleanRecurrences off, the master row itself is added as well when
                        // its start lies in range.
                        if (!lcCleanRecurrences && (System.DateTime)olRow[(int)olTableEntries.StartDate] >= lcFrom && (System.DateTime)olRow[(int)olTableEntries.StartDate] <= lcTo)
                            olImportRow(olRow, tbResultingItems);
                    }
                    else
                    {
                        // No occurrence matched, so the master is added as one task if its start
                        // is missing or within the range.
                        if (olRow[(int)olTableEntries.StartDate] == null || ((System.DateTime)olRow[(int)olTableEntries.StartDate] >= lcFrom && (System.DateTime)olRow[(int)olTableEntries.StartDate] <= lcTo))
                            olImportRow(olRow, tbResultingItems);
                    }
                }
                else
                {
                    // An error on a single row, such as a failed cast, is logged and that row is
                    // skipped, so the loop continues.
                    try
                    {
                        if (olRow[(int)olTableEntries.StartDate] == null || ((System.DateTime)olRow[(int)olTableEntries.StartDate] >= lcFrom && (System.DateTime)olRow[(int)olTableEntries.StartDate] <= lcTo))
                            olImportRow(olRow, tbResultingItems);
                    }
                    catch(System.Exception ex)
                    {
                        lib.Protocol(this.GetType().Namespace, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, false);
                    }
                }
            }

            // Releases the COM table once every row has been read.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(olTable);
            string subject = null;
            string start = null;

            // Rows with a non-empty subject are taken in subject-then-start order, so duplicates
            // sit next to each other. A row matching the last kept one in both subject and start
            // text is deleted. For example, two "Report" rows with the same start keep the first
            // and delete the second, while a third "Report" a day later is kept.
            if (tbResultingItems.Rows.Count > 0)
            {
                DataRow[] drFilCol = tbResultingItems.Select("Subject > ''", "Subject ASC, Start ASC");
                foreach (DataRow row in drFilCol)
                {
                    if (subject != null && subject == (string)row["Subject"] && start == row["Start"].ToString())
                    {
                        row.Delete();
                    }
                    else
                    {
                        subject = (string)row["Subject"];
                        start = row["Start"].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Method to get all recurrences of one event
        /// </summary>
        private OLItemTable GetRecurrencesForOneMaster(string pSubject)
        {
            // Clearing both tables also empties the table returned by the previous call; Refresh
            // copies those rows out before calling again.
            allRecurrences.Clear();
            filteredRecurrences.Clear();
            TaskItem oItem = null;

            //Build a filter string by Subject and non deleted items
            string strFilter = "[Subject] = \"" + (pSubject ?? "").Replace("\"", "\"\"") + "\" AND [PercentComplete] < 100";
            if (lcOnlyReminderSet) strFilter += " AND [ReminderSet] = True";

            // The subject is quoted with inner double quotes doubled, so He said "hi" becomes
            // [Subject] = "He said ""hi""", combined with the same completion and reminder
            // conditions that Refresh uses.
            Items occs = olFolder.Items.Restrict(strFilter);
            //Very important to set IncludeRecurrences
            occs.IncludeRecurrences = true;
            // Setting IncludeRecurrences before sorting yields each occurrence as its own item in
            // ascending start order, which the early break on a start past To relies on.
            occs.Sort("[StartDate]", System.ComponentModel.ListSortDirection.Ascending);

            // The loop ends on a null item or on the first start after To; occurrences before From
            // are still read but not added.
            for (int i = 1; i <= occs.Count; i++)
            {
                oItem = (TaskItem)occs.GetNext();
                try
                {
                    if (oItem == null)
                    {
                        break;
                    }
                    // Each occurrence is checked against the reminder switch and the From–To range
                    // on its own.
                    if (!this.OnlyReminderSet || (this.OnlyReminderSet && oItem.ReminderSet))
                    {
                        if (oItem.StartDate >= lcFrom && oItem.StartDate <= lcTo)
                        {
                            // Values follow the OLItemTable column order that olImportRow fills by
                            // name: duration 0, all-day true and an empty location, with
                            // importance converted to the OLItemTable scale.
                            allRecurrences.Rows.Add(oItem.EntryID, oItem.Subject, oItem.ReminderSet, oItem.StartDate, oItem.DueDate, 0, true, "", oItem.Categories, oItem.IsRecurring, this.GetMyImportance(oItem.Importance));
                        }
                    }
                    if (oItem.StartDate > lcTo)
                    {
                        break;
                    }
                }
                catch (System.Exception ex)
                {
                    lib.Protocol(this.GetType().Namespace, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message + " - " + oItem.Subject + "-" + oItem.StartDate.ToShortDateString(), false);
                }
                finally
                {
                    // Each item is released whether or not its row was added.
                    if (oItem != null)
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(oItem);
                }
            }

            //Release the objects
            System.Runtime.InteropServices.Marshal.ReleaseComObject(occs);
            //Clean recurrences and show only next one
            if (this.lcCleanRecurrences && this.allRecurrences.Rows.Count > 0)
            {
                // Rows are in ascending start order, and copying stops after the first one that
                // starts later than now. For example, occurrences on Monday, Wednesday and Friday
                // copy all three when now is Thursday, but only Monday and Wednesday when now is
                // Tuesday.
                for (int i = 0; i < this.allRecurrences.Rows.Count; i++)
                {
                    DataRow dr;
                    dr = filteredRecurrences.NewRow();
                    {
                        for (int j = 0; j < this.allRecurrences.Columns.Count; j++)
                            dr[j] = allRecurrences.Rows[i][j];
                    }
                    filteredRecurrences.Rows.Add(dr);
                    if ((DateTime)allRecurrences.Rows[i]["Start"] > System.DateTime.Now)
                    { break; }
                }
            }
            else
                this.filteredRecurrences = (OLItemTable)allRecurrences.Copy();
            // Without cleaning, the field is replaced by a full copy of allRecurrences; either way
            // the returned table is the field itself.
            return this.filteredRecurrences;
        }

        private void olImportRow(Row pSource, OLItemTable pDestination)
        {
            // Copies one Outlook table row into a new OLItemTable row by column name, reading
            // cells through the olTableEntries indexes.
            DataRow dr = pDestination.NewRow();
            dr["EntryID"] = pSource[(int)olTableEntries.EntryID];
            dr["Subject"] = pSource[(int)olTableEntries.Subject];
            dr["ReminderSet"] = pSource[(int)olTableEntries.ReminderSet];
            // A missing start or due date is stored as DBNull.
            if (pSource[(int)olTableEntries.StartDate] == null)
                dr["Start"] = DBNull.Value;
            else
                dr["Start"] = pSource[(int)olTableEntries.StartDate];
            if (pSource[(int)olTableEntries.DueDate] == null)
                dr["End"] = DBNull.Value;
            else
                dr["End"] = pSource[(int)olTableEntries.DueDate];
            // Tasks get the same fixed duration 0, all-day true and empty location as occurrences
            // do.
            dr["Duration"] = 0;
            dr["AllDayEvent"] = true;
            dr["Location"] = "";
            dr["Categories"] = pSource[(int)olTableEntries.Categories];
            dr["isRecurring"] = pSource[(int)olTableEntries.isRecurring];
            // The importance cell is cast to OlImportance and converted to the table's own
            // priority scale.
            dr["Priority"] = GetMyImportance((OlImportance)pSource[(int)olTableEntries.Importance]);
            pDestination.Rows.Add(dr);
        }
        private int GetMyImportance(Microsoft.Office.Interop.Outlook.OlImportance importance)
        {
            // High, normal and low map to their OLItemTable counterparts; any other value gives
            // None.
            switch (importance)
            {
                case OlImportance.olImportanceHigh:
                    return (int)OLItemTable.myTaskImportance.High;
                case OlImportance.olImportanceNormal:
                    return (int)OLItemTable.myTaskImportance.Normal;
                case OlImportance.olImportanceLow:
                    return (int)OLItemTable.myTaskImportance.Low;
                default:
                    return (int)OLItemTable.myTaskImportance.None;
            }
        }
    }
}
