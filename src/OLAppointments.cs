/*
 * Collects the appointments of one Outlook folder into an OLItemTable, keeping those whose start
 * lies between From and To and, when OnlyReminderSet is on, only those with a reminder. Refresh
 * walks the folder's items and copies each kept one into a row through
 * ImportOutlookItemToOLItemTableRow. When IncludeRecurrences is on, a recurring master goes to
 * GetRecurrencesForOneMaster instead. That method computes candidate dates with
 * CalculateAllNextOccurences and CalculateNextOccurence, asks Outlook for the occurrence on each
 * date, and may trim the results before appending them. The options must be set before Refresh,
 * and Items is read after it.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Text;

using System.Reflection;

using System.Data;

using Microsoft.Office.Interop.Outlook;

using System.Diagnostics;
using System.Resources;

namespace Bravalio.OL
{
    class OLAppointments
    {
        /// <summary>
        /// The folder read by Refresh, set once by the constructor; its path also appears in the
        /// closing log entry.
        /// </summary>
        Microsoft.Office.Interop.Outlook.MAPIFolder _olFolder;

        /// <summary>
        /// Result rows returned by Items; nothing in this class clears it, so a second Refresh
        /// appends to the rows of the first before the duplicate pass runs.
        /// </summary>
        OLItemTable _tbResultingItems = new OLItemTable();
        
        /// <summary>
        /// Inclusive lower bound on an item's Start; the default DateTime.MinValue sets no lower
        /// limit.
        /// </summary>
        DateTime _From = DateTime.MinValue;
        public DateTime From
        {
            get { return _From; }
            set { _From = value; }
        }
        /// <summary>
        /// Inclusive upper bound on an item's Start; the default DateTime.MaxValue sets no upper
        /// limit, and for a series it is further capped at the end of the pattern's last day.
        /// </summary>
        DateTime _To = DateTime.MaxValue;
        public DateTime To
        {
            get { return _To; }
            set { _To = value; }
        }
        /// <summary>
        /// When true, Refresh fetches only items with a reminder, and an occurrence of a series is
        /// kept only if its own ReminderSet is true.
        /// </summary>
        bool _OnlyReminderSet = false;
        public bool OnlyReminderSet
        {
            get { return _OnlyReminderSet; }
            set { _OnlyReminderSet = value; }
        }
        /// <summary>
        /// When false, a recurring master is handled like a single appointment and kept or dropped
        /// by its own Start alone.
        /// </summary>
        bool _IncludeRecurrences = true;
        public bool IncludeRecurrences
        {
            get { return _IncludeRecurrences; }
            set { _IncludeRecurrences = value; }
        }
        /// <summary>
        /// When true, a series keeps its occurrences up to and including the first one that starts
        /// after the current time; when false, every occurrence found in range is kept.
        /// </summary>
        bool _CleanRecurrences = true;
        public bool CleanRecurrences
        {
            get { return _CleanRecurrences; }
            set { _CleanRecurrences = value; }
        }

        /// <summary>
        /// When true, the scan of a series stops once more than RestrictedRecurrencesCount
        /// occurrences in a row were skipped for lacking a reminder.
        /// </summary>
        bool _RestrictedRecurrences = true;
        public bool RestrictedRecurrences
        {
            get { return _RestrictedRecurrences; }
            set { _RestrictedRecurrences = value; }
        }
        /// <summary>
        /// Limit for consecutive skipped occurrences; the check is a strict greater-than, so the
        /// scan only stops when the count goes past this value.
        /// </summary>
        long _RestrictedRecurrencesCount = 5;
        public long RestrictedRecurrencesCount
        {
            get { return _RestrictedRecurrencesCount; }
            set { _RestrictedRecurrencesCount = value; }
        }

        /// <summary>
        /// Scratch tables shared by all masters: each expansion clears both first, so their rows
        /// only ever describe the series being processed.
        /// </summary>
        OLItemTable tbAllRecurrences = new OLItemTable();
        OLItemTable tbFilteredRecurrences = new OLItemTable();

        internal OLAppointments(Microsoft.Office.Interop.Outlook.MAPIFolder pFolder)
        {
            _olFolder = pFolder;
        }

        public OLItemTable Items
        {
            get { return _tbResultingItems; }
        }

        Lib lib = new Lib();
        /// <summary>
        /// Status texts come from the Bravalio.OL.Texte resources of this assembly; a missing key
        /// gives null, which the string concatenation turns into an empty string.
        /// </summary>
        ResourceManager rm = new ResourceManager("Bravalio.OL.Texte", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Calls pSetStatus once per item with the code 1 and a text naming the item's subject and
        /// start, before the item is classified.
        /// </summary>
        internal void Refresh(frmRemind.delSetStatus pSetStatus)
        {
            // strRestrict stays null unless OnlyReminderSet is on, in which case only items with
            // ReminderSet true are fetched from the folder.
            string strRestrict = null;
            if (_OnlyReminderSet)
                strRestrict = "[ReminderSet] = true";
            Items tbItems = _olFolder.Items.Restrict(strRestrict);
            if (tbItems.Count > 0)
            {
                // Outlook collections are indexed from 1, so the loop runs from 1 through Count
                // inclusive.
                for (int i = 1; i <= tbItems.Count; i++)
                {
                    // Every restricted item is cast to AppointmentItem, so the folder is expected
                    // to hold appointments only.
                    AppointmentItem myOutlookAppointmentItem = (AppointmentItem)tbItems[i];
                    pSetStatus(1, rm.GetString("Bearbeite") + " " + myOutlookAppointmentItem.Subject + " - " + myOutlookAppointmentItem.Start);
                    // With IncludeRecurrences, recurring masters are not range-checked here; their
                    // occurrences are computed and filtered separately.
                    if (myOutlookAppointmentItem.IsRecurring && _IncludeRecurrences)
                        GetRecurrencesForOneMaster(myOutlookAppointmentItem, _olFolder);
                    else
                    {
                        // Both bounds are inclusive: an item starting exactly at From or exactly
                        // at To is kept.
                        if (myOutlookAppointmentItem.Start >= _From && myOutlookAppointmentItem.Start <= _To)
                        {
                            ImportOutlookItemToOLItemTableRow(myOutlookAppointmentItem, _tbResultingItems);
                        }
                    }
                    // Releases the runtime's reference to the item right after use; the row only
                    // holds copied values, not the item.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(myOutlookAppointmentItem);
                    myOutlookAppointmentItem = null;
                }
            }
            if (tbItems != null)
            {
                // The Items collection returned by Restrict is released the same way once every
                // item has been read.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(tbItems);
                tbItems = null;
            }

            string strWrkSubject = null;
            string strWrkStart = null;
            // Removes repeated appointments. Rows with a non-empty Subject are sorted by Subject,
            // then Start, and each row equal in both to the last kept row is deleted. Start is
            // compared through ToString, whose default format shows no fractions of a second, so
            // two starts 200 ms apart count as equal. Rows with an empty Subject are not selected
            // and never removed.
            if (_tbResultingItems.Rows.Count > 0)
            {
                DataRow[] drMatches = _tbResultingItems.Select("Subject > ''", "Subject ASC, Start ASC");
                foreach (DataRow drLineToWork in drMatches)
                {
                    // strWrkSubject and strWrkStart change only when a row is kept, so a run of
                    // three equal rows keeps the first and deletes the other two. Delete removes
                    // rows that were added but never accepted from the table outright.
                    if (strWrkSubject != null && strWrkSubject == (string)drLineToWork["Subject"] && strWrkStart == drLineToWork["Start"].ToString())
                        drLineToWork.Delete();
                    else
                    {
                        strWrkSubject = (string)drLineToWork["Subject"];
                        strWrkStart = drLineToWork["Start"].ToString();
                    }
                }
            }

            // Logs the folder path at the end of each Refresh, followed by a separator line.
            lib.Protocol(this.GetType().Namespace, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "OLAppointments/newRefresh: End processing Folder " + _olFolder.FolderPath, false);
            lib.Protocol(this.GetType().Namespace, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "OLAppointments/newRefresh: --------------------------------------------------------", false);
        }

        /// <summary>
        /// Expands one recurring master. It computes candidate start dates and fetches the
        /// occurrence for each, newest first, into tbAllRecurrences. After releasing the pattern,
        /// it may trim the rows to past occurrences plus the next one, then appends what remains to
        /// the result table.
        /// </summary>
        private void GetRecurrencesForOneMaster(Microsoft.Office.Interop.Outlook.AppointmentItem Master, Microsoft.Office.Interop.Outlook.MAPIFolder Folder)
        {
            tbAllRecurrences.Clear();
            RecurrencePattern myOutlookRecurrencePattern = Master.GetRecurrencePattern();

            AppointmentItem myOutlookAppointmentItem = null;

            // Joins the date of PatternStartDate with the time of day of StartTime, so every
            // candidate carries the series' start time; a start day at 09:30 gives candidates that
            // all fall at 09:30.
            DateTime dtPatternStart = new DateTime(myOutlookRecurrencePattern.PatternStartDate.Year, myOutlookRecurrencePattern.PatternStartDate.Month, myOutlookRecurrencePattern.PatternStartDate.Day, myOutlookRecurrencePattern.StartTime.Hour, myOutlookRecurrencePattern.StartTime.Minute, myOutlookRecurrencePattern.StartTime.Second);
            long wrkInterval = myOutlookRecurrencePattern.Interval;
            OlRecurrenceType wrkIntervalType = myOutlookRecurrencePattern.RecurrenceType;
            OlDaysOfWeek wrkDaysOfWeek = myOutlookRecurrencePattern.DayOfWeekMask;

            System.Diagnostics.Debug.WriteLine("Recurring: " + Master.Subject + " - from " + myOutlookRecurrencePattern.PatternStartDate + " - to " + myOutlookRecurrencePattern.PatternEndDate);

            // Dates are computed only up to the earlier of To and the end of the pattern's last day.
            DateTime ForCalcEnd = To;
            // The end day plus one day minus one tick is the last instant of that day, so an
            // occurrence late on the end day, for example at 23:00, still lies inside the range.
            DateTime dtPatternEnd = myOutlookRecurrencePattern.PatternEndDate.Date.AddDays(1).AddTicks(-1);
            if (dtPatternEnd < To)
                ForCalcEnd = dtPatternEnd;

            // Candidates lie between From and ForCalcEnd, stepped from the pattern start.
            List<DateTime> theList = CalculateAllNextOccurences(From, ForCalcEnd, dtPatternStart, wrkInterval, wrkIntervalType, wrkDaysOfWeek);
            if (Master.Subject.Contains("XING Nachrichten"))
                Console.WriteLine("XING Nachrichten");
            // Counts occurrences skipped in a row for lacking a reminder; it resets on every kept
            // occurrence and is left unchanged by dates that throw.
            int NoAddedCounter = 0;
            // Walks the candidates newest first, so an early stop keeps the occurrences nearest to
            // ForCalcEnd, and tbAllRecurrences ends up in descending Start order.
            for (int i = theList.Count - 1; i >= 0; i--)
            {
                try
                {
                    myOutlookAppointmentItem = myOutlookRecurrencePattern.GetOccurrence(theList[i]);
                    if (!OnlyReminderSet || (OnlyReminderSet && myOutlookAppointmentItem.ReminderSet))
                    {
                        if (Master.Subject.Contains("TestTest"))
                            System.Diagnostics.Debug.WriteLine("Item gefunden: " + myOutlookAppointmentItem.Subject + " - " + myOutlookAppointmentItem.Start);
                        // Occurrences go into tbAllRecurrences first, not into the result, so the
                        // cleaning step below can choose among them.
                        ImportOutlookItemToOLItemTableRow(myOutlookAppointmentItem, tbAllRecurrences);
                        NoAddedCounter = 0;
                    }
                    else
                        NoAddedCounter++;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(myOutlookAppointmentItem);
                    myOutlookAppointmentItem = null;
                    // With the default count of 5, skips one to five keep the scan going; the
                    // sixth makes NoAddedCounter 6 > 5 and ends it if RestrictedRecurrences is on.
                    if (NoAddedCounter > _RestrictedRecurrencesCount)
                        if (_RestrictedRecurrences)
                            break;

                }
                catch (System.Exception)
                {
                    // GetOccurrence fails for a date with no occurrence, for example a deleted or
                    // moved one; only that date is skipped.
                    continue;
                }
            }

            // The pattern is released only after the loop, because every GetOccurrence call goes
            // through it.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(myOutlookRecurrencePattern);
            myOutlookRecurrencePattern = null;

            tbFilteredRecurrences.Clear();
            // tbAllRecurrences is newest first, so walking from its last index goes oldest first.
            // Each row is copied, and the walk ends right after the first row that starts later
            // than now. Occurrences 14 and 7 days ago and in 7 and 14 days keep the first three.
            if (_CleanRecurrences && tbAllRecurrences.Rows.Count > 0)
            {
                for (int i = tbAllRecurrences.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow drCopyFrom = tbAllRecurrences.Rows[i];
                    DataRow drCopyTo = tbFilteredRecurrences.NewRow();
                    for (int z = 0; z < tbAllRecurrences.Columns.Count; z++)
                    {
                        // Copies by column name into the same position of the new row; both tables
                        // are built by the OLItemTable constructor, so names and positions match.
                        drCopyTo[z] = drCopyFrom[tbAllRecurrences.Columns[z].ColumnName];
                    }
                    tbFilteredRecurrences.Rows.Add(drCopyTo);

                    if ((DateTime)tbAllRecurrences.Rows[i]["Start"] > DateTime.Now)
                    {
                        break;
                    }
                }
            }
            else
                tbFilteredRecurrences = (OLItemTable)tbAllRecurrences.Copy();
            // Without cleaning, or with no rows, the field is replaced by a copy of every
            // collected row, still newest first, while the cleaned rows are oldest first.
            // olImportRow then appends each row to the result by column index.
            foreach (DataRow wrkRow in tbFilteredRecurrences.Rows)
                _tbResultingItems.olImportRow(wrkRow);
        }

        /// <summary>
        /// Copies one appointment into a new row of pDestination and adds it. Each property is read
        /// in its own try block, so one that throws is logged and left as DBNull while the others
        /// are still filled. The row is added even if every read failed.
        /// </summary>
        private void ImportOutlookItemToOLItemTableRow(Microsoft.Office.Interop.Outlook.AppointmentItem item, OLItemTable pDestination)
        {
            DataRow wrkRow = pDestination.NewRow();
            try
            {
                wrkRow["EntryID"] = item.EntryID;
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Fehler EntryID: " + ex.Message, true);
            }
            try
            {
                wrkRow["Subject"] = item.Subject;
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Fehler Subject: " + ex.Message, true);
            }
            try
            {
                wrkRow["ReminderSet"] = item.ReminderSet;
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Fehler ReminderSet: " + ex.Message, true);
            }
            try
            {
                wrkRow["Start"] = item.Start;
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Fehler Start: " + ex.Message, true);
            }
            try
            {
                wrkRow["End"] = item.End;
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Fehler End: " + ex.Message, true);
            }
            try
            {
                // Outlook gives Duration in minutes and the column holds a TimeSpan, so 90 becomes
                // 1 hour 30 minutes.
                wrkRow["Duration"] = TimeSpan.FromMinutes(item.Duration);
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Fehler Duration: " + ex.Message, true);
            }
            try
            {
                wrkRow["AllDayEvent"] = item.AllDayEvent;
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Fehler AllDayEvent: " + ex.Message, true);
            }
            try
            {
                wrkRow["Location"] = item.Location;
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Fehler Location: " + ex.Message, true);
            }
            try
            {
                wrkRow["Categories"] = item.Categories;
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "Categories: " + ex.Message, true);
            }
            try
            {
                wrkRow["isRecurring"] = item.IsRecurring;
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "isRecurring: " + ex.Message, true);
            }
            try
            {
                // Stores the numeric code of OLItemTable.myTaskImportance, not Outlook's own
                // importance value.
                wrkRow["Priority"] = GetMyImportance(item.Importance);
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "isRecurring: " + ex.Message, true);
            }
            pDestination.Rows.Add(wrkRow);
        }

        /// <summary>
        /// Maps Outlook's high, normal and low importance to 1, 2 and 3; any other value gives 9.
        /// </summary>
        private int GetMyImportance(OlImportance importance)
        {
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

        /// <summary>
        /// Steps from the pattern start and keeps each computed date inside StartDate..EndDate, the
        /// pattern start itself included.
        /// </summary>
        private List<DateTime> CalculateAllNextOccurences(DateTime StartDate, DateTime EndDate, DateTime ActualDate, long Interval, OlRecurrenceType IntervalType, OlDaysOfWeek DaysOfWeek)
        {
            List<DateTime> calclist = new List<DateTime>();
            DateTime wrkDate = ActualDate;
            // The walk begins at the pattern start, not at StartDate, because each step is derived
            // from the one before, for example from its weekday; dates before StartDate are
            // stepped through and dropped, so a daily series starting 100 days before StartDate
            // costs 100 discarded steps.
            while (wrkDate <= EndDate)
            {
                if (wrkDate >= StartDate)
                    calclist.Add(wrkDate);
                wrkDate = CalculateNextOccurence(wrkDate, ActualDate, Interval, IntervalType, DaysOfWeek);
            }
            return calclist;
        }
        /// <summary>
        /// Returns the candidate date that follows ActualDate for the given pattern; PatternStart
        /// is read only by the monthly case, to restore the series' day of month.
        /// </summary>
        private DateTime CalculateNextOccurence(DateTime ActualDate, DateTime PatternStart, long Interval, OlRecurrenceType IntervalType, OlDaysOfWeek DaysOfWeek)
        {
            long wrkInterval = Interval;
            // A yearly pattern's interval is given in months: 12 is every year, 24 every second year.
            if ((IntervalType == OlRecurrenceType.olRecursYearly) && (wrkInterval % 12 == 0))
                wrkInterval = wrkInterval / 12;
            // An interval of zero is treated as 1, so a daily pattern with interval 0 steps one
            // day at a time; a yearly interval of 0 also ends up here after the division by 12.
            if (wrkInterval == 0)
                wrkInterval = 1;
            switch (IntervalType)
            {
                case OlRecurrenceType.olRecursDaily:
                    return ActualDate.AddDays(wrkInterval);
                case OlRecurrenceType.olRecursWeekly:
                    if ((DaysOfWeek == 0) || (DaysOfWeek == OlDaysOfWeek.olSunday) || (DaysOfWeek == OlDaysOfWeek.olMonday) || (DaysOfWeek == OlDaysOfWeek.olTuesday) ||
                        (DaysOfWeek == OlDaysOfWeek.olWednesday) || (DaysOfWeek == OlDaysOfWeek.olThursday) || (DaysOfWeek == OlDaysOfWeek.olFriday) || (DaysOfWeek == OlDaysOfWeek.olSaturday))
                    {
                        //  If at most one weekday is set, the next occurence is whole weeks later
                        return ActualDate.AddDays(wrkInterval * 7);
                    }
                    else
                    {
                        // With several weekdays set, the week runs from Sunday to Saturday. A set
                        // day later in the same week is reached in 1 to 6 days; otherwise the
                        // first set day of the next cycle comes after (interval - 1) whole weeks
                        // plus its distance. For Monday and Wednesday every 2 weeks, starting from
                        // a Wednesday, the next Monday is (2 - 1) * 7 + 5 = 12 days later.
                        switch (ActualDate.DayOfWeek)
                        {
                            // olSunday is checked last on a Sunday, because Sunday starts the week.
                            case DayOfWeek.Sunday:
                                if ((DaysOfWeek & OlDaysOfWeek.olMonday) == OlDaysOfWeek.olMonday)
                                    return ActualDate.AddDays(1);
                                if ((DaysOfWeek & OlDaysOfWeek.olTuesday) == OlDaysOfWeek.olTuesday)
                                    return ActualDate.AddDays(2);
                                if ((DaysOfWeek & OlDaysOfWeek.olWednesday) == OlDaysOfWeek.olWednesday)
                                    return ActualDate.AddDays(3);
                                if ((DaysOfWeek & OlDaysOfWeek.olThursday) == OlDaysOfWeek.olThursday)
                                    return ActualDate.AddDays(4);
                                if ((DaysOfWeek & OlDaysOfWeek.olFriday) == OlDaysOfWeek.olFriday)
                                    return ActualDate.AddDays(5);
                                if ((DaysOfWeek & OlDaysOfWeek.olSaturday) == OlDaysOfWeek.olSaturday)
                                    return ActualDate.AddDays(6);
                                if ((DaysOfWeek & OlDaysOfWeek.olSunday) == OlDaysOfWeek.olSunday)
                                    return ActualDate.AddDays(wrkInterval * 7);
                                break;
                            case DayOfWeek.Monday:
                                if ((DaysOfWeek & OlDaysOfWeek.olTuesday) == OlDaysOfWeek.olTuesday)
                                    return ActualDate.AddDays(1);
                                if ((DaysOfWeek & OlDaysOfWeek.olWednesday) == OlDaysOfWeek.olWednesday)
                                    return ActualDate.AddDays(2);
                                if ((DaysOfWeek & OlDaysOfWeek.olThursday) == OlDaysOfWeek.olThursday)
                                    return ActualDate.AddDays(3);
                                if ((DaysOfWeek & OlDaysOfWeek.olFriday) == OlDaysOfWeek.olFriday)
                                    return ActualDate.AddDays(4);
                                if ((DaysOfWeek & OlDaysOfWeek.olSaturday) == OlDaysOfWeek.olSaturday)
                                    return ActualDate.AddDays(5);
                                // Sunday opens the next week, so from a Monday it is 6 days away
                                // with interval 1 and 13 days with interval 2.
                                if ((DaysOfWeek & OlDaysOfWeek.olSunday) == OlDaysOfWeek.olSunday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 6);
                                // Reaching the current weekday's own bit means no other set day
                                // follows in the cycle, so the same weekday repeats interval weeks
                                // later.
                                if ((DaysOfWeek & OlDaysOfWeek.olMonday) == OlDaysOfWeek.olMonday)
                                    return ActualDate.AddDays(wrkInterval * 7);
                                break;
                            case DayOfWeek.Tuesday:
                                if ((DaysOfWeek & OlDaysOfWeek.olWednesday) == OlDaysOfWeek.olWednesday)
                                    return ActualDate.AddDays(1);
                                if ((DaysOfWeek & OlDaysOfWeek.olThursday) == OlDaysOfWeek.olThursday)
                                    return ActualDate.AddDays(2);
                                if ((DaysOfWeek & OlDaysOfWeek.olFriday) == OlDaysOfWeek.olFriday)
                                    return ActualDate.AddDays(3);
                                if ((DaysOfWeek & OlDaysOfWeek.olSaturday) == OlDaysOfWeek.olSaturday)
                                    return ActualDate.AddDays(4);
                                if ((DaysOfWeek & OlDaysOfWeek.olSunday) == OlDaysOfWeek.olSunday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 5);
                                if ((DaysOfWeek & OlDaysOfWeek.olMonday) == OlDaysOfWeek.olMonday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 6);
                                if ((DaysOfWeek & OlDaysOfWeek.olTuesday) == OlDaysOfWeek.olTuesday)
                                    return ActualDate.AddDays(wrkInterval * 7);
                                break;
                            case DayOfWeek.Wednesday:
                                if ((DaysOfWeek & OlDaysOfWeek.olThursday) == OlDaysOfWeek.olThursday)
                                    return ActualDate.AddDays(1);
                                if ((DaysOfWeek & OlDaysOfWeek.olFriday) == OlDaysOfWeek.olFriday)
                                    return ActualDate.AddDays(2);
                                if ((DaysOfWeek & OlDaysOfWeek.olSaturday) == OlDaysOfWeek.olSaturday)
                                    return ActualDate.AddDays(3);
                                if ((DaysOfWeek & OlDaysOfWeek.olSunday) == OlDaysOfWeek.olSunday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 4);
                                if ((DaysOfWeek & OlDaysOfWeek.olMonday) == OlDaysOfWeek.olMonday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 5);
                                if ((DaysOfWeek & OlDaysOfWeek.olTuesday) == OlDaysOfWeek.olTuesday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 6);
                                if ((DaysOfWeek & OlDaysOfWeek.olWednesday) == OlDaysOfWeek.olWednesday)
                                    return ActualDate.AddDays(wrkInterval * 7);
                                break;
                            case DayOfWeek.Thursday:
                                if ((DaysOfWeek & OlDaysOfWeek.olFriday) == OlDaysOfWeek.olFriday)
                                    return ActualDate.AddDays(1);
                                if ((DaysOfWeek & OlDaysOfWeek.olSaturday) == OlDaysOfWeek.olSaturday)
                                    return ActualDate.AddDays(2);
                                if ((DaysOfWeek & OlDaysOfWeek.olSunday) == OlDaysOfWeek.olSunday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 3);
                                if ((DaysOfWeek & OlDaysOfWeek.olMonday) == OlDaysOfWeek.olMonday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 4);
                                if ((DaysOfWeek & OlDaysOfWeek.olTuesday) == OlDaysOfWeek.olTuesday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 5);
                                if ((DaysOfWeek & OlDaysOfWeek.olWednesday) == OlDaysOfWeek.olWednesday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 6);
                                if ((DaysOfWeek & OlDaysOfWeek.olThursday) == OlDaysOfWeek.olThursday)
                                    return ActualDate.AddDays(wrkInterval * 7);
                                break;
                            case DayOfWeek.Friday:
                                if ((DaysOfWeek & OlDaysOfWeek.olSaturday) == OlDaysOfWeek.olSaturday)
                                    return ActualDate.AddDays(1);
                                if ((DaysOfWeek & OlDaysOfWeek.olSunday) == OlDaysOfWeek.olSunday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 2);
                                if ((DaysOfWeek & OlDaysOfWeek.olMonday) == OlDaysOfWeek.olMonday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 3);
                                if ((DaysOfWeek & OlDaysOfWeek.olTuesday) == OlDaysOfWeek.olTuesday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 4);
                                if ((DaysOfWeek & OlDaysOfWeek.olWednesday) == OlDaysOfWeek.olWednesday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 5);
                                if ((DaysOfWeek & OlDaysOfWeek.olThursday) == OlDaysOfWeek.olThursday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 6);
                                if ((DaysOfWeek & OlDaysOfWeek.olFriday) == OlDaysOfWeek.olFriday)
                                    return ActualDate.AddDays(wrkInterval * 7);
                                break;
                            case DayOfWeek.Saturday:
                                if ((DaysOfWeek & OlDaysOfWeek.olSunday) == OlDaysOfWeek.olSunday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 1);
                                if ((DaysOfWeek & OlDaysOfWeek.olMonday) == OlDaysOfWeek.olMonday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 2);
                                if ((DaysOfWeek & OlDaysOfWeek.olTuesday) == OlDaysOfWeek.olTuesday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 3);
                                if ((DaysOfWeek & OlDaysOfWeek.olWednesday) == OlDaysOfWeek.olWednesday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 4);
                                if ((DaysOfWeek & OlDaysOfWeek.olThursday) == OlDaysOfWeek.olThursday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 5);
                                if ((DaysOfWeek & OlDaysOfWeek.olFriday) == OlDaysOfWeek.olFriday)
                                    return ActualDate.AddDays(((wrkInterval - 1) * 7) + 6);
                                if ((DaysOfWeek & OlDaysOfWeek.olSaturday) == OlDaysOfWeek.olSaturday)
                                    return ActualDate.AddDays(wrkInterval * 7);
                                break;
                            default:
                                return ActualDate.AddDays(0);
                        }
                        return ActualDate.AddDays(0);
                    }
                case OlRecurrenceType.olRecursMonthly:
                    // The day is taken from the pattern start, so a series on the 31st falls on the
                    // last day of shorter months and returns to the 31st after them.
                    DateTime dtNextMonth = ActualDate.AddMonths((int)wrkInterval);
                    // Starting from the 31st and moving one month into a 30-day month, AddMonths
                    // gives day 30 and Min(31, 30) - 30 adds 0. From there into a 31-day month,
                    // AddMonths gives day 30 and Min(31, 31) - 30 adds 1, which lands on the 31st.
                    return dtNextMonth.AddDays(Math.Min(PatternStart.Day, DateTime.DaysInMonth(dtNextMonth.Year, dtNextMonth.Month)) - dtNextMonth.Day);
                case OlRecurrenceType.olRecursYearly:
                    return ActualDate.AddYears((int)wrkInterval);
                default:
                    // Any other recurrence type, such as the month-nth kinds, is stepped one day
                    // at a time; dates that are not occurrences then throw in GetOccurrence and
                    // are skipped by the caller.
                    return ActualDate.AddDays(1);
            }
        }

        /// <summary>
        /// Numbers the item fields from 1, in the same order as the OLItemTable columns.
        /// </summary>
        private enum olTableEntries
        {
            EntryID = 1,
            Subject = 2,
            ReminderSet = 3,
            Start = 4,
            End = 5,
            Duration = 6,
            AllDayEvent = 7,
            Location = 8,
            Categories = 9,
            isRecurring = 10,
            Importance = 11
        }

    }
}
