/*
 * Checks that registering the add-in writes a current-user Outlook add-in key and unregistering
 * removes it, and that the host, opened on a mailbox file, has a button that opens the reminder
 * window. The second test registers first and unregisters in a finally block, so the key is
 * removed even when an assert fails.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using OutlookStandIn;
using Xunit;

namespace Bravalio.OL.Tests
{
    public class HostTests
    {
        /// <summary>
        /// Both tests read or delete this key under the current user's hive, so they change the
        /// real registry of the account that runs them.
        /// </summary>
        const string AddinKey = @"Software\Microsoft\Office\Outlook\Addins\moreRemind.AddinModule";

        [Fact]
        public void RegisterWritesTheAddinKeyAndUnregisterRemovesIt()
        {
            AddinModule.AddinRegister(typeof(AddinModule));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AddinKey))
            {
                Assert.Equal(3, key.GetValue("LoadBehavior"));
                Assert.Equal(typeof(AddinModule).Assembly.Location, key.GetValue("CodeBase"));
            }
            AddinModule.AddinUnregister(typeof(AddinModule));
            // OpenSubKey returns null for a key that no longer exists.
            Assert.Null(Registry.CurrentUser.OpenSubKey(AddinKey));
        }

        [Fact]
        public void TheHostsRibbonButtonOpensTheReminderWindow()
        {
            // Day(1) is tomorrow at 9:00, inside the seven days forward that Write sets.
            string mailbox = TestMailbox.Write("<Store DisplayName='A'><Folder Name='Kalender' DefaultItemType='olAppointmentItem'>" +
                "<AppointmentItem Subject='Arzt' Start='" + TestMailbox.Day(1) + "' End='" + TestMailbox.Day(1) + "' ReminderSet='true' /></Folder></Store>");
            AddinModule.AddinRegister(typeof(AddinModule));
            try
            {
                using (Form host = Host.Open(mailbox))
                {
                    host.Show();
                    host.Controls[0].Controls.OfType<Button>().Single(button => button.Text == "Erinnerungen anzeigen").PerformClick();
                    using (frmRemind remind = Application.OpenForms.OfType<frmRemind>().Single())
                        Assert.Equal(new[] { "Arzt" }, ReminderWindowTests.Subjects(remind));
                }
            }
            finally
            {
                AddinModule.AddinUnregister(typeof(AddinModule));
            }
        }
    }
}
