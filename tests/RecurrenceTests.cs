/*
 * Expands four recurring appointments from a mailbox file over a four-year range and compares each
 * series' start times: weekly, monthly from the 31st, yearly from a leap day, and the second
 * Tuesday of each month.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Bravalio.OL.Tests
{
    public class RecurrenceTests
    {
        /// <summary>
        /// Formats each row's Start to the minute so the series compare as plain strings.
        /// </summary>
        static IEnumerable<string> Dates(IEnumerable<DataRow> rows)
        {
            return rows.Select(row => ((DateTime)row["Start"]).ToString("yyyy-MM-dd HH:mm"));
        }

        [Fact]
        public void SeriesAreExpandedFromTheirFirstToTheirLastDay()
        {
            string mailbox = TestMailbox.Write("<Store DisplayName='A'><Folder Name='Kalender' DefaultItemType='olAppointmentItem'>" +
                "<AppointmentItem Subject='Wöchentlich' Start='2026-03-04T10:00:00' End='2026-03-04T11:00:00'>" +
                "<RecurrencePattern RecurrenceType='olRecursWeekly' DayOfWeekMask='olWednesday' PatternEndDate='2026-03-25' /></AppointmentItem>" +
                "<AppointmentItem Subject='Monatlich' Start='2026-01-31T16:00:00' End='2026-01-31T17:00:00'>" +
                "<RecurrencePattern RecurrenceType='olRecursMonthly' PatternEndDate='2026-04-30' /></AppointmentItem>" +
                "<AppointmentItem Subject='Jährlich' Start='2024-02-29T08:00:00' End='2024-02-29T09:00:00'>" +
                "<RecurrencePattern RecurrenceType='olRecursYearly' Interval='12' /></AppointmentItem>" +
                "<AppointmentItem Subject='Zweiter Dienstag' Start='2026-01-13T18:00:00' End='2026-01-13T19:00:00'>" +
                "<RecurrencePattern RecurrenceType='olRecursMonthNth' DayOfWeekMask='olTuesday' Instance='2' PatternEndDate='2026-04-30' /></AppointmentItem>" +
                "</Folder></Store>");
            // The application is built straight from the file, and OLAppointments is given the
            // calendar folder directly.
            Outlook.Folder root = (Outlook.Folder)new Outlook.Application(mailbox).Session.Stores[0].GetRootFolder();
            OLAppointments appointments = new OLAppointments(root.Folders[0]);
            appointments.From = new DateTime(2024, 1, 1);
            // To ends at 2028-02-28 23:59:59. The yearly series has no PatternEndDate, so this
            // bound is the only one that stops it.
            appointments.To = new DateTime(2028, 2, 28, 23, 59, 59);
            appointments.CleanRecurrences = false;
            // From, To and CleanRecurrences are set before Refresh, and the callback passed here
            // does nothing.
            appointments.Refresh(delegate { });
            // DataTable.Select with an empty filter returns every row sorted by Start, and
            // ToLookup keeps that order within each subject, so the date lists below run in time
            // order.
            ILookup<string, DataRow> series = appointments.Items.Select("", "Start").ToLookup(row => (string)row["Subject"]);

            // The first occurrence is listed, and so is the one on the pattern's last day.
            Assert.Equal(new[] { "2026-03-04 10:00", "2026-03-11 10:00", "2026-03-18 10:00", "2026-03-25 10:00" }, Dates(series["Wöchentlich"]));
            // A series on the 31st falls on the last day of shorter months.
            Assert.Equal(new[] { "2026-01-31 16:00", "2026-02-28 16:00", "2026-03-31 16:00", "2026-04-30 16:00" }, Dates(series["Monatlich"]));
            // 2028-02-28, where the series has no occurrence, is skipped without losing the earlier ones.
            Assert.Equal(new[] { "2024-02-29 08:00", "2025-02-28 08:00", "2026-02-28 08:00", "2027-02-28 08:00" }, Dates(series["Jährlich"]));
            // An nth weekday series is looked up day by day, and the days without an occurrence are skipped.
            Assert.Equal(new[] { "2026-01-13 18:00", "2026-02-10 18:00", "2026-03-10 18:00", "2026-04-14 18:00" }, Dates(series["Zweiter Dienstag"]));
            // Duration is the span from Start to End, which is 10:00 to 11:00 for the weekly
            // series.
            Assert.Equal(TimeSpan.FromHours(1), series["Wöchentlich"].First()["Duration"]);
        }
    }
}
