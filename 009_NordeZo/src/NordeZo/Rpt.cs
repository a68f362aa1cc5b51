/*
 * Holds a report as columns; AddRow splits each row's values across them and numbers each
 * resulting cell from a caller-held counter.
 */
using System;
using System.Collections.Generic;

namespace NordeZo {
    internal class Rpt {
        List<RptCol> _cols;

        public Int32 ID { get; set; }
        public String Name { get; set; }
        public String FileName { get; set; }
        public String xsdFile { get; set; }
        public String TblName { get; set; }


        public Rpt() {
            _cols = new List<RptCol>();
        }

        public void AddColumn(RptCol col) {
            _cols.Add(col);
        }

        /// <summary>
        /// vals needs one entry per column, in column order; with id 10 and three columns, the
        /// cells get IDs 11, 12 and 13, and id comes back as 13.
        /// </summary>
        public void AddRow(ref Int32 id, Int32 inxRow, Object[] vals) {
            RptCol col;
            RptRow row;
            for (Int32 i = 0; i < _cols.Count; i++) {
                col = _cols[i];
                row = col.AddVal(inxRow, vals[i]);
                id = id + 1;
                row.ID = id;
            }
        }

        public Int32 Count {
            get { return _cols.Count; }
        }

        public RptCol this[Int32 inx] {
            get { return _cols[inx]; }
        }
    }
}
