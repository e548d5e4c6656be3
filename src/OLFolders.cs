/*
 * Builds a flat list and a DataTable of the folders below the root folder of each store in the
 * Outlook session. Refresh creates both collections afresh and calls EnumerateFolders on each
 * store root. EnumerateFolders walks subfolders depth first and records each folder before
 * descending into it, so a parent's row always precedes those of its children. Errors are logged
 * through lib.Protocol with the codes OLFolders-0001 to OLFolders-0003 instead of being thrown.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlTypes;

using Microsoft.Office.Interop.Outlook;

using System.Reflection;

namespace Bravalio.OL
{
    class OLFolders
    {
        /// <summary>
        /// One folder entry; Folder and Parent are live Outlook objects, held for as long as the
        /// list is kept.
        /// </summary>
        internal struct strFolder
        {
            internal long Level;                // The number of tiers down in the sub-folder hierarchy this folder is. For example, the inbox would have a depth level of 0 while the inbox's subfolders would have a depth level of 1.
            internal Folder Folder;             // The Folder of the outlook-folder
            internal Folder Parent;             // The Folder of the outlook-parent-folder
        }

        internal List<strFolder> FoldersList;
        internal DataTable FoldersTable;
        internal void Refresh(AddinModule addin)
        {
            // Both collections are replaced on every call, so rows from an earlier Refresh never
            // mix in; a caller still holding the old objects keeps the old data.
            FoldersList = new List<strFolder>();
            FoldersTable = new DataTable();
            FoldersTable.Columns.Add("Level", System.Type.GetType("System.Int32"));
            FoldersTable.Columns.Add("EntryID", System.Type.GetType("System.String"));
            FoldersTable.Columns.Add("ParentID", System.Type.GetType("System.String"));
            FoldersTable.Columns.Add("Name", System.Type.GetType("System.String"));
            FoldersTable.Columns.Add("AddressBookName", System.Type.GetType("System.String"));
            FoldersTable.Columns.Add("DefaultItemType", System.Type.GetType("System.Int32"));
            FoldersTable.Columns.Add("Description", System.Type.GetType("System.String"));
            FoldersTable.Columns.Add("FolderPath", System.Type.GetType("System.String"));
            FoldersTable.Columns.Add("isSharepointFolder", System.Type.GetType("System.Boolean"));

            try
            {
                // The try encloses the whole store loop, so an error in one store ends the walk
                // and the stores after it are not listed.
                Microsoft.Office.Interop.Outlook.Stores myStores = addin.OutlookApp.Session.Stores;

                foreach (Microsoft.Office.Interop.Outlook.Store myStore in myStores)
                {
                    Microsoft.Office.Interop.Outlook.Folder RootFolder
                      = (Microsoft.Office.Interop.Outlook.Folder)(myStore).GetRootFolder();
                    // The root folder itself gets no entry; the walk starts with its children.
                    EnumerateFolders(RootFolder, 0);
                }
            }
            catch (System.Exception ex)
            {
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "OLFolders-0001: " + ex.Message, false);
            }
        }

        Lib lib = new Lib();
        /// <summary>
        /// Records every child of oFolder at level plevel + 1 and then recurses into it, so a store
        /// root's children get level 1 and their children level 2.
        /// </summary>
        private void EnumerateFolders(Folder oFolder, long plevel)
        {
            long level = plevel + 1;
            Microsoft.Office.Interop.Outlook.Folder parent;
            strFolder sfolder;
            DataRow dr;

            try
            {
                Microsoft.Office.Interop.Outlook.Folders oChildFolders = oFolder.Folders;
                if (oChildFolders.Count > 0)
                {
                    foreach (Microsoft.Office.Interop.Outlook.Folder oSubFolder in oChildFolders)
                    {
                        parent = null;
                        if (level > 0)
                            parent = (Microsoft.Office.Interop.Outlook.Folder)oSubFolder.Parent;
                        sfolder.Level = level;
                        sfolder.Folder = oSubFolder;
                        sfolder.Parent = parent;
                        FoldersList.Add(sfolder);
                        // A failure while filling the row is logged as OLFolders-0002 and drops
                        // only that row: the folder stays in FoldersList and its subfolders are
                        // still visited.
                        try
                        {
                            dr = FoldersTable.NewRow();
                            dr["Level"] = level;
                            dr["EntryID"] = oSubFolder.EntryID;
                            if (level > 0)
                                dr["ParentID"] = parent.EntryID;
                            dr["Name"] = oSubFolder.Name;
                            dr["AddressBookName"] = oSubFolder.AddressBookName;
                            dr["DefaultItemType"] = oSubFolder.DefaultItemType;
                            dr["Description"] = oSubFolder.Description;
                            dr["FolderPath"] = oSubFolder.FolderPath;
                            dr["isSharepointFolder"] = oSubFolder.IsSharePointFolder;
                            FoldersTable.Rows.Add(dr);
                        }
                        catch (System.Exception ex)
                        {
                            lib.Protocol(this.GetType().Namespace, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "OLFolders-0002: " + ex.Message, false);
                        }

                        //  Recursionspunkt
                        EnumerateFolders(oSubFolder, level);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An error outside the row block, such as reading the child collection, ends this
                // folder's loop, so its remaining children are skipped while the caller goes on
                // with its own siblings.
                lib.Protocol(this.GetType().Namespace, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, "OLFolders-0003: " + ex.Message, false);
            }
        }
    }
}
