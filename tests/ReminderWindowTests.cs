/*
 * Drives the reminder window on mailbox files and reads back the subjects its grid shows: which
 * items fall in the range of days, how the filter dialog narrows the list, and how saved options
 * widen it. Helpers build the mailbox XML. Dialogs are answered through TestMailbox.OnDialog,
 * which has to be armed before the click that opens them.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Bravalio.OL.Tests
{
    public class ReminderWindowTests
    {
        /// <summary>
        /// Reads the grid's DataView, so the subjects come in the order and under the filter the
        /// window currently applies.
        /// </summary>
        internal static List<string> Subjects(frmRemind form)
        {
            DataGridView grid = (DataGridView)form.Controls["dgItems"];
            return ((DataView)grid.DataSource).Cast<DataRowView>().Select(row => (string)row["Subject"]).ToList();
        }

        static frmRemind Open(string stores)
        {
            TestMailbox.Connect(stores);
            frmRemind form = new frmRemind();
            form.Show();
            return form;
        }

        static string Calendar(string appointments)
        {
            return "<Store DisplayName='A'><Folder Name='Kalender' DefaultItemType='olAppointmentItem'>" + appointments + "</Folder></Store>";
        }

        /// <summary>
        /// The subject sits in double quotes so it may contain apostrophes. Start and end are both
        /// 9:00 on that day.
        /// </summary>
        static string Appointment(string subject, int day)
        {
            return "<AppointmentItem Subject=\"" + subject + "\" Start='" + TestMailbox.Day(day) + "' End='" + TestMailbox.Day(day) + "' ReminderSet='true' />";
        }

        /// <summary>
        /// The reminder window's buttons are ToolStrip items and the dialogs' buttons are plain
        /// Buttons, both found by name.
        /// </summary>
        static void Click(Form form, string button)
        {
            if (form is frmRemind)
                ((ToolStrip)form.Controls["toolStrip1"]).Items[button].PerformClick();
            else
                ((Button)form.Controls[button]).PerformClick();
        }

        [Fact]
        public void ListsTheRemindersOfBothStoresInsideTheRange()
        {
            // Write sets seven days back and forward. Days -7 and 7 are the edges and are listed,
            // while -8 and 8 fall outside. The appointment without ReminderSet is left out, and
            // the tasks sit in a nested folder of a second store.
            using (frmRemind form = Open(Calendar(Appointment("Erster Tag", -7) + Appointment("Zu früh", -8) + Appointment("Heute", 0) +
                Appointment("Letzter Tag", 7) + Appointment("Zu spät", 8) +
                "<AppointmentItem Subject='Ohne Erinnerung' Start='" + TestMailbox.Day(0) + "' End='" + TestMailbox.Day(0) + "' />") +
                "<Store DisplayName='B'><Folder Name='Aufgaben' DefaultItemType='olTaskItem'><Folder Name='Verein' DefaultItemType='olTaskItem'>" +
                "<TaskItem Subject='Offen' StartDate='" + TestMailbox.Day(-2) + "' ReminderSet='true' />" +
                "<TaskItem Subject='Erledigt' StartDate='" + TestMailbox.Day(-2) + "' PercentComplete='100' ReminderSet='true' />" +
                "</Folder></Folder></Store>"))
            {
                // Rows are ordered by date across both stores, so the open task from two days ago
                // sits between the first day and today. The completed task is missing.
                Assert.Equal(new[] { "Erster Tag", "Offen", "Heute", "Letzter Tag" }, Subjects(form));
            }
        }

        [Fact]
        public void TheFilterKeepsMatchingRowsAndCancelChangesNothing()
        {
            using (frmRemind form = Open(Calendar(Appointment("Rabatt 50% 'Winter'", 1) + Appointment("Rabatt 50 Winter", 2) + Appointment("Arzt", 3))))
            {
                // The text 50% 'w matches regardless of case, with % and the apostrophe taken
                // literally, so Rabatt 50 Winter is dropped.
                TestMailbox.OnDialog<frmGetFilter>(dialog => { dialog.Controls["txFilter"].Text = "50% 'w"; Click(dialog, "buGo"); });
                Click(form, "buFilter");
                Assert.Equal(new[] { "Rabatt 50% 'Winter'" }, Subjects(form));

                TestMailbox.OnDialog<frmGetFilter>(dialog => { dialog.Controls["txFilter"].Text = "Arzt"; Click(dialog, "buCancel"); });
                // Cancel leaves the current filter in place, and the refresh after it keeps that
                // filter too.
                Click(form, "buFilter");
                Click(form, "buRefresh");
                Assert.Equal(new[] { "Rabatt 50% 'Winter'" }, Subjects(form));

                TestMailbox.OnDialog<frmGetFilter>(dialog => { dialog.Controls["txFilter"].Text = ""; Click(dialog, "buGo"); });
                Click(form, "buFilter");
                // An empty filter text shows every row again.
                Assert.Equal(3, Subjects(form).Count);

                // A header that is no longer among the columns leaves the first column selected.
                form.selectedHeader = "Ort";
                TestMailbox.OnDialog<frmGetFilter>(dialog => { dialog.Controls["txFilter"].Text = "Arzt"; Click(dialog, "buGo"); });
                Click(form, "buFilter");
                Assert.Equal(new[] { "Arzt" }, Subjects(form));
            }
        }

        [Fact]
        public void SavedOptionsWidenTheListAtOnceAndWhenTheWindowOpensAgain()
        {
            using (frmRemind form = Open(Calendar(Appointment("Bald", 2) + Appointment("Später", 20))))
            {
                Assert.Equal(new[] { "Bald" }, Subjects(form));
                TestMailbox.OnDialog<frmOptions>(dialog => { dialog.Controls["txForward"].Text = "30"; Click(dialog, "buSave"); });
                Click(form, "buOptions");
                // Saving sets the static value and also stores it, as a fresh Options object reads
                // 30.
                Assert.Equal(30, StaticData.DaysForward);
                Assert.Equal(30, new Options().DaysForward);
                Assert.Equal(new[] { "Bald", "Später" }, Subjects(form));
            }
            // The static value is put back to 7, yet the new window still lists Später, so the
            // window takes its range from the saved options when it opens.
            StaticData.DaysForward = 7;
            using (frmRemind form = new frmRemind())
            {
                form.Show();
                Assert.Equal(new[] { "Bald", "Später" }, Subjects(form));
            }
        }
    }
}
