/*
 * Keeps a table of MDI child forms keyed by name and derives an activation order from where the
 * forms sit on screen. Forms are registered with AddToTable. Sort then reads each form's current
 * location and orders the rows column by column, top to bottom. It activates the forms in reverse
 * so the first row ends up active, and records that order as a colon-separated name string in
 * LayOutList. InitialiseLayout takes such a string back and activates the named forms in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace MultiScanView
{
    public class MDIChildLayout
    {
        /// <summary>
        /// One row per registered form: the form object, its unique name and its last recorded
        /// position.
        /// </summary>
        private DataTable FormOrder;
        //
        public string LayOutList { get; set; }
        //
        public MDIChildLayout()
        {
            LayOutList = string.Empty;
            InitialiseTable();
        }
        //
        private void InitialiseTable()
        {
            //Store Form object, name, and x and y co-ordinates
            FormOrder = new DataTable();
            FormOrder.Columns.Add("Form", System.Type.GetType("System.Object"));
            FormOrder.Columns.Add("Name", System.Type.GetType("System.String"));
            FormOrder.Columns.Add("Xpos", System.Type.GetType("System.Int32"));
            FormOrder.Columns.Add("YPos", System.Type.GetType("System.Int32"));
        }
        //
        public void AddToTable(object obj, string strName, int intX, int intY)
        {
            try
            {
                //First check the form has NOT already been added...
                DataRow[] Rows = FormOrder.Select("Name = '" + EscapeFilterValue(strName) + "'");
                // Names are unique keys: adding an existing name again is ignored, keeping the
                // first form and position.
                if (Rows.Length == 0)
                {
                    //Form not already in the table
                    DataRow R = FormOrder.NewRow();
                    R["Form"] = obj;
                    R["Name"] = strName;
                    R["Xpos"] = intX;
                    R["Ypos"] = intY;
                    FormOrder.Rows.Add(R);
                    FormOrder.AcceptChanges();
                }
            }
            catch(Exception ex)
            {
                // Errors from the table are shown to the user rather than thrown to the caller.
                MessageBox.Show("MDI AddToTable: " + ex.Message);
            }
        }
        //
        public void RemoveFromTable(string strName)
        {
            // An empty name is ignored, and only the first matching row is removed.
            if (strName.Length > 0)
            {
                DataRow[] DR = FormOrder.Select("Name = '" + EscapeFilterValue(strName) + "'");
                if ((DR != null) && (DR.Length > 0))
                {
                    FormOrder.Rows.Remove(DR[0]);
                    FormOrder.AcceptChanges();
                }
            }
        }
        //
        public void Sort()
        {
            int HalfWidth, HalfHeight;
            //
            HalfWidth = 0;
            // The largest half-width and half-height across all forms become the tolerances, so
            // two forms count as the same column or row when their positions differ by no more
            // than that; e.g. forms 400 and 300 wide give HalfWidth 200.
            HalfHeight = 0;
            //
            for (int i = 0; i < FormOrder.Rows.Count; i++)
            {
                Form f;
                //
                f = (Form)FormOrder.Rows[i]["Form"];
                if ((f.Height / 2) > HalfHeight)
                    HalfHeight = (f.Height / 2);
                if ((f.Width / 2) > HalfWidth)
                    HalfWidth = (f.Width / 2);
                // Positions are refreshed from the live forms so the ordering follows wherever the
                // user has moved them.
                FormOrder.Rows[i]["Xpos"] = f.Location.X;
                FormOrder.Rows[i]["Ypos"] = f.Location.Y;
            }
            //
            SortXandY(HalfHeight,HalfWidth);
            //
            LayOutList = string.Empty;
            string strSeperator = string.Empty;
            //
            //Must activate form in reverse order...
            for (int i = FormOrder.Rows.Count - 1; i >= 0; i--)
            {
                // Activating from last to first leaves the first sorted row active on top, and the
                // name list is built in the same reverse order, so replaying it through
                // InitialiseLayout ends on the same form.
                Form f;
                //
                f = (Form)FormOrder.Rows[i]["Form"];
                f.Activate();
                //
                //Build the list for settings
                LayOutList = LayOutList + strSeperator + FormOrder.Rows[i]["Name"];
                strSeperator = ":";
            }
        }
        //
        public void SetControlZOrder(Control ctrl, int z)
        {
            // Index 0 of a parent's Controls collection is the front of the z-order; ctrl must
            // have a parent.
            ctrl.Parent.Controls.SetChildIndex(ctrl, z);
        }
        //
        public int GetControlZOrder(Control ctrl)
        {
            return ctrl.Parent.Controls.GetChildIndex(ctrl);
        }
        //
        private void SortXandY(int HalfHeight, int HalfWidth)
        {
            // Bubble sort repeated until a full pass makes no swap: rows are ordered by X, and
            // only forms in the same X band are ordered by Y. With HalfWidth 150, X values 300
            // then 100 differ by 200, so the pair swaps; 120 then 100 compare equal and fall back
            // to Y.
            bool boSwapped;
            //
            do
            {
                boSwapped = false;
                for (int i = 0; i < FormOrder.Rows.Count - 1; i++)
                {
                    int Result;
                    //
                    switch (Compare((int)FormOrder.Rows[i]["Xpos"], (int)FormOrder.Rows[i + 1]["Xpos"], HalfWidth))
                    {
                        case 0:
                            Result = Compare((int)FormOrder.Rows[i]["Ypos"], (int)FormOrder.Rows[i + 1]["Ypos"], HalfHeight);
                            if (Result == 1)
                            {
                                MoveRowUpOne(i);
                                boSwapped = true;
                            }
                            break;
                        case 1:
                            MoveRowUpOne(i);
                            boSwapped = true;
                            break;
                    }
                }
            } while (boSwapped);
        }
        //
        private void MoveRowUpOne(int i)
        {
            // A DataRow cannot be inserted while it is still in the table, so its values are
            // copied into a fresh row, the old one removed and the copy inserted one place later,
            // which swaps rows i and i+1.
            DataRow OldRow = FormOrder.Rows[i];
            DataRow NewRow = FormOrder.NewRow();
            //
            NewRow.ItemArray = OldRow.ItemArray;
            FormOrder.Rows.Remove(OldRow);
            FormOrder.Rows.InsertAt(NewRow, i + 1);
            FormOrder.AcceptChanges();
        }
        //
        private int Compare(int intA, int intB, int Tolerance)
        {
            // Returns 0 when the values are within Tolerance of each other, otherwise 1 if intA is
            // larger and -1 if smaller.
            if (Math.Abs(intA - intB) <= Tolerance)
                return 0;
            if (intA > intB)
                return 1;
            return -1;
        }
        //
        public void InitialiseLayout(string strSettings)
        {
            LayOutList = strSettings;
            //
            //Settings String contains a colon seperated list of forms, in the order they should be opened...
            if (strSettings.Length > 0)
            {
                // Names not in the table are skipped; each found form is activated in list order,
                // so the last name ends up active.
                string[] astrNames = strSettings.Split(new Char[] { ':' });
                for (int i = 0; i < astrNames.Length; i++)
                {
                    DataRow[] R = FormOrder.Select("Name = '" + EscapeFilterValue(astrNames[i]) + "'");
                    if ((R != null) && (R.Length > 0))
                    {
                        Form f = (Form)R[0]["Form"];
                        f.Activate();
                    }
                }
            }
        }
        //
        public void Clear()
        {
            // Removes the rows but keeps the columns, so forms can be added again; LayOutList is
            // left unchanged.
            FormOrder.Clear();
        }
        //
        private static string EscapeFilterValue(string strValue)
        {
            if (strValue == null)
                return strValue;
            // Doubling single quotes keeps a name such as O'Neil a valid quoted literal in the
            // Select filter.
            return strValue.Replace("'", "''");
        }
    }
}
