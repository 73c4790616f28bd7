/*
 * Extension method that calls Delete on each row matching a DataTable.Select filter; the caller
 * must call AcceptChanges to remove rows that were already accepted.
 */
using System.Linq;

using System.Data;

namespace MultiScanView
{
    public static class TableHelperClass
    {
        public static DataTable Delete(this DataTable table, string filter)
        {
            DataRow[] rowsToDelete = table.Select(filter);

            foreach (DataRow row in rowsToDelete)
            {
                row.Delete();
            }

            return table;
        }
    }
}
