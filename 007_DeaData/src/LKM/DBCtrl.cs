using System;
using System.Collections.Generic;
using System.Data;
using DeaData;

namespace LKM
{
    /// <summary>
    /// Holds the XML data set written by the import wizard (tables tTov, tExVar, tData) and builds
    /// the unit and variable group the DEA run reads.
    /// </summary>
    internal class DBCtrl
    {
        private DataSet _ds;

        /// <summary>
        /// Reads the data set with the schema stored in the file, so the column types and keys
        /// come back as they were written.
        /// </summary>
        public DBCtrl(string path)
        {
            _ds = new DataSet();
            _ds.ReadXml(path, XmlReadMode.ReadSchema);
            // Rows read come in as added: only the user's edits count as changes.
            _ds.AcceptChanges();
        }

        public DataSet DS { get { return _ds; } }

        /// <summary>
        /// Builds a new group on every call: one CTov per unit marked IsDMU, one CVarDea per
        /// variable (IsCtrl from IsSelectable, IsOut from IsOutput), and one value per tData row.
        /// </summary>
        public CGrpVal createForDea()
        {
            var tovs = new List<CTov>();
            foreach (DataRow r in _ds.Tables["tTov"].Rows)
            {
                if ((bool)r["IsDMU"])
                    tovs.Add(new CTov((int)r["ID"], (string)r["Name"]));
            }
            var vars = new List<CVarDea>();
            foreach (DataRow r in _ds.Tables["tExVar"].Rows)
            {
                vars.Add(new CVarDea((int)r["ID"], (string)r["Name"], (bool)r["IsSelectable"], (bool)r["IsOutput"]));
            }
            var vals = new CGrpVal(new CGrp(tovs, vars));
            foreach (DataRow r in _ds.Tables["tData"].Rows)
            {
                // An emptied cell has no value: it counts as an absent entry.
                if (r.IsNull("Val"))
                    continue;
                vals.Add((int)r["IDtov"], (int)r["IDvar"], (double)r["Val"]);
            }
            return vals;
        }
    }
}
