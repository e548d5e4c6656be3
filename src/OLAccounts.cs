/*
 * Keeps a list of the accounts in an Outlook session. Refresh empties and refills it from the
 * Outlook application given to the constructor, and AccountsList returns that same list object, so
 * it stays empty until the first Refresh and shows the latest one.
 */
using System.Collections.Generic;

using Microsoft.Office.Interop.Outlook;

namespace Bravalio.OL
{
    class OLAccounts
    {
        Microsoft.Office.Interop.Outlook.Application lcOutlook;
        List<Microsoft.Office.Interop.Outlook.Account> lstAccounts = new List<Microsoft.Office.Interop.Outlook.Account>();
        internal OLAccounts(Microsoft.Office.Interop.Outlook.Application pOutlook)
        {
            lcOutlook = pOutlook;
        }
        internal List<Microsoft.Office.Interop.Outlook.Account> AccountsList
        {
            get {return lstAccounts;}
        }
        internal void Refresh()
        {
            lstAccounts.Clear();
            foreach (Microsoft.Office.Interop.Outlook.Account myAccount in lcOutlook.Session.Accounts)
            {
                lstAccounts.Add(myAccount);
            }
        }
    }
}
