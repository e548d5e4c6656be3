using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Bravalio.OL.Tests
{
    public class OutlookSessionTests
    {
        [Fact]
        public void OLFoldersListsTheNestedFoldersOfBothStoresWithLevelsAndParents()
        {
            TestMailbox.Connect("<Store DisplayName='A'><Folder Name='Kalender'><Folder Name='Projekt' /></Folder></Store>" +
                "<Store DisplayName='B'><Folder Name='Aufgaben' /></Store>");
            OLFolders folders = new OLFolders();
            folders.Refresh(AddinModule.CurrentInstance);
            // Rows come depth first, each nested folder right after its parent. Paths begin with
            // the store name, and Level is 1 for a store's top folders, so the store roots are not
            // rows.
            Assert.Equal(new[] { @"\\A\Kalender 1", @"\\A\Kalender\Projekt 2", @"\\B\Aufgaben 1" },
                folders.FoldersTable.Rows.Cast<DataRow>().Select(row => row["FolderPath"] + " " + row["Level"]));
            // FoldersList runs parallel to the rows: the Parent of entry 1 is the same folder
            // object as entry 0.
            Assert.Same(folders.FoldersList[0].Folder, folders.FoldersList[1].Parent);
            Assert.Equal(folders.FoldersTable.Rows[0]["EntryID"], folders.FoldersTable.Rows[1]["ParentID"]);
        }

        [Fact]
        public void AnErrorWhileReadingTheFoldersLeavesALineInTheProtocol()
        {
            TestMailbox.Write("");
            // Unlike Connect, this creates the module without a host application.
            new OLFolders().Refresh(new AddinModule());
            // Write pointed AppDataProgram at a new folder, so the protocol line can only come
            // from this Refresh.
            Assert.Contains("OLFolders-0001", File.ReadAllText(Path.Combine(StaticData.AppDataProgram, "Protocol.txt")));
        }

        [Fact]
        public void OLAccountsListsTheAccountsAndRefreshReplacesThemInPlace()
        {
            Outlook.Application outlook = TestMailbox.Connect("<Account DisplayName='anna@example.org' /><Account DisplayName='verein@example.org' />");
            OLAccounts accounts = new OLAccounts(outlook);
            accounts.Refresh();
            List<Outlook.Account> list = accounts.AccountsList;
            accounts.Refresh();
            // The second Refresh keeps the same list object, so a reference taken earlier stays
            // current.
            Assert.Same(list, accounts.AccountsList);
            Assert.Equal(outlook.Session.Accounts, list);
        }
    }
}
