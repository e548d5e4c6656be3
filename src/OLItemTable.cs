using System;


using System.Data;
using System.Data.SqlTypes;

namespace Bravalio.OL
{
    /// <summary>
    /// Shared row layout for appointment results; olImportRow copies by column position, so the
    /// column order here must match in every table it copies between.
    /// </summary>
    class OLItemTable:DataTable
    {
        internal OLItemTable()
        {
            Columns.Add("EntryID", System.Type.GetType("System.String"));              //  0   (EntryID is the only ident for the outlook item - so it is kept in the datatable to work with)
            Columns.Add("Subject", System.Type.GetType("System.String"));              //  1
            Columns.Add("ReminderSet", System.Type.GetType("System.Boolean"));          //  2
            Columns.Add("Start", System.Type.GetType("System.DateTime"));               //  3
            Columns.Add("End", System.Type.GetType("System.DateTime"));                 //  4
            Columns.Add("Duration", System.Type.GetType("System.TimeSpan"));            //  5
            Columns.Add("AllDayEvent", System.Type.GetType("System.Boolean"));          //  6
            Columns.Add("Location", System.Type.GetType("System.String"));             //  7
            Columns.Add("Categories", System.Type.GetType("System.String"));           //  8
            Columns.Add("isRecurring", System.Type.GetType("System.Boolean"));          //  9
            Columns.Add("Priority", System.Type.GetType("System.Int32"));         //  10
        }

        /// <summary>
        /// Smaller numbers mean higher importance; None is 9 so it sorts after Low.
        /// </summary>
        internal enum myTaskImportance
        {
            High            = 1,
            Normal          = 2,
            Low             = 3,
            None            = 9
        }

        /// <summary>
        /// A row from another table cannot be added directly, so its values are copied into a new
        /// row of this table.
        /// </summary>
        internal void olImportRow(DataRow pRow)
        {
            DataRow WorkRow = NewRow();
            for (int i = 0; i < Columns.Count; i++)
                WorkRow[i] = pRow[i];

            Rows.Add(WorkRow);
        }
        /// <summary>
        /// DBNull is compared first because two missing values count as equal but one missing value
        /// never equals a real value.
        /// </summary>
        private bool ColumnEqual(object A, object B)
        {
            // Compares two values to see if they are equal. 
            // Also compares DBNULL.Value. 

            if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value
                return true;

            if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value
                return false;

            return (A.Equals(B));  // value type standard comparison
        }
    }
}
