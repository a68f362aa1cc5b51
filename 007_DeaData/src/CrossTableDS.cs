using System;
using System.Windows.Forms;
using System.Data;

namespace DeaData
{
    /// <summary>
    /// Turns three tables into a grid and back again. The tables are column headers, row headers
    /// and value cells, where each value cell holds a row code, a column code and a value. Grid
    /// column 0 holds the row name, and grid column k holds the value for the k-th row of the
    /// column table.
    /// </summary>
    class CrossTableDS
    {
        private System.Data.DataTable _columns,
            _rows,
            _vals;
        private int _iCol, _iRow, _iValue, _iCName, _iRName;
        private string _1colName;

        /// <summary>
        /// Методы созджания и изменения перекресной таблицы в DataSet
        /// </summary>
        /// <param name="cols">
        /// DataTable, описывающая столбцы перекресной таблицы.
        /// Первичный ключ - код столбца.
        /// </param>
        /// <param name="rows">
        /// DataTable, описывающая строки перекресной таблицы.
        /// Первичный ключ - код строки. </param>
        /// <param name="vals">
        /// DataTable, содержащая данные из ячеек перекресной таблицы
        /// для реконструкции перекресной таблицы. </param>
        /// <param name="icname">
        /// в DataTable cols - индекс поля названий столбцов. </param>
        /// <param name="irname">
        /// в DataTable rows - индекс поля названий строк. </param>
        /// <param name="idcol">
        /// в DataTable vals - индекс поля кодов столбцов. </param>
        /// <param name="idrow">
        /// в DataTable vals - индекс поля кодов строк. </param>
        /// <param name="ivalue">
        /// в DataTable vals - индекс поля содержимого ячеек.
        /// </param>
        public CrossTableDS(DataTable cols, DataTable rows, DataTable vals,
            string FirstColName,
            int icname,
            int irname,
            int idcol,
            int idrow,
            int ivalue)
        {
            _columns = cols;
            _rows = rows;
            _vals = vals;
            _iCName = icname;
            _iCol = idcol;
            _iRName = irname;
            _iRow = idrow;
            _iValue = ivalue;
            _1colName = FirstColName;
        }

        public DataTable Rows { get { return _rows; } }
        public DataTable Vals { get { return _vals; } }

        /// <summary>
        /// Метод, создающий DataSet - перекресную таблицу.
        /// В нем создается таблица CrossTable с названиями строк и столбцов.
        /// </summary>
        public DataSet createCross()
        {
            DataSet ds = new DataSet();
            createCols(ds);
            // createCols must run first, because createRows writes into the table it adds at index
            // 0.
            createRows(ds.Tables[0]);
            return ds;
        }

        /// <summary>
        /// Метод, обновляющий сущесвующую DataSet - перекресную таблицу.
        /// Таблица, в которой присутствуют названия строк и столбцов, 
        /// первая в DataSet
        /// </summary>
        public void updateValues(DataSet ds)
        {
            updateRows(ds.Tables[0]);
        }

        /// <summary>
        /// Создание таблицы с названиями стобцов
        /// </summary>
        /// <param name="dst"> DataSet, в котором будет создана
        /// перекрестная таблица</param>
        private void createCols(DataSet dst)
        {
            // создание таблицы для столбцов
            DataTable dct = new DataTable("CrossTable");
            dct.Columns.Add(_1colName, typeof(string));

            string name;
            foreach (DataRow dr in _columns.Rows)
            {
                name = (string)dr[_iCName];
                dct.Columns.Add(name, typeof(double));
            }
            dst.Tables.Add(dct);
        }

        /// <summary>
        /// Создание таблицы с названиями стрк
        /// </summary>
        /// <param name="dst"> DataTable, внутри которой будут созданы строки</param>
        private void createRows(DataTable dst)
        {
            // (пере)создание строк
            string name;
            DataRow row;
            DataColumn[] dcpr;
            int iR;
            int iC;
            int rC;
            string filter;
            DataRow[] dra;
            int colC;

            // значения для строки
            dcpr = _columns.PrimaryKey;
            // Both header tables must have a primary key whose first column holds int codes.
            // Otherwise dcpr[0] or the int casts below fail.
            int cols = _columns.Columns.IndexOf(dcpr[0]);
            dcpr = _rows.PrimaryKey;
            int rws = _rows.Columns.IndexOf(dcpr[0]);

            string rowCode = _vals.Columns[_iRow].ColumnName;

            foreach (DataRow dr in _rows.Rows)
            {
                // создание новой строки
                // название строки
                row = dst.NewRow();
                name = (string)dr[_iRName];
                row[0] = name;

                // поиск значений ячеек в строке
                iR = (int)dr[rws];
                // The filter is built from the column name with no quoting, so a row-code column
                // name with spaces or operators breaks Select.
                filter = rowCode + "=" + iR.ToString();
                dra = _vals.Select(filter);

                // заполнение ячеек в строке
                colC = 1;
                foreach (DataRow drCols in _columns.Rows)
                {
                    iC = (int)drCols[cols];
                    // Only the first matching cell is used if codes repeat. Cells with no matching
                    // value stay DBNull.
                    foreach (DataRow dr1 in dra)
                    {
                        rC = (int)dr1[_iCol];
                        if (rC == iC)
                        {// есть значение в этой ячейке строки
                            row[colC] = dr1[_iValue];
                            break;
                        }
                    }
                    colC++;
                }
                dst.Rows.Add(row);
            }
            // Accepting the changes marks every row Unchanged. updateRows relies on this, since it
            // pushes back only the rows the user later modifies.
            dst.AcceptChanges();
        }

        /// <summary>
        /// Обновлдяет таблицу с названиями строк
        /// </summary>
        /// <param name="dst">DataTable, в которой находятся строки</param>
        private void updateRows(DataTable dst)
        {
            // (пере)создание строк
            string name;
            DataRow sourceRow;
            DataColumn[] dcpr;
            int iRow;            // код строки
            int iSourceCol;      // код столбца
            int iRowInSource;    // код столбца в источнике значений
            string filter;
            DataRow[] dstRows; // Row in source
            int curRow = 0; // row for update

            // значения для строки
            dcpr = _columns.PrimaryKey;
            int cols = _columns.Columns.IndexOf(dcpr[0]);
            dcpr = _rows.PrimaryKey;
            int rws = _rows.Columns.IndexOf(dcpr[0]);

            string rowCode = _vals.Columns[_iRow].ColumnName;

            // Grid rows are matched to header rows by position, not by key. This requires that the
            // grid has not been sorted, and that no rows have been added or removed since
            // createCross.
            foreach (DataRow dr in _rows.Rows)
            {
                sourceRow = dst.Rows[curRow];
                if (sourceRow.RowState == DataRowState.Modified)
                {
                    // название строки
                    name = (string)sourceRow[0];
                    // The edited row name is written back to the row table, but the value table is
                    // keyed only by code, so it is unaffected.
                    dr[_iRName] = name;

                    // поиск значений ячеек в строке
                    iRow = (int)dr[rws];
                    filter = rowCode + "=" + iRow.ToString();
                    dstRows = _vals.Select(filter);

                    var col = 1;
                    foreach (DataRow drCols in _columns.Rows)
                    {
                        iSourceCol = (int)drCols[cols];
                        // заполнение ячеек в строке
                        bool isFound = false;
                        foreach (DataRow drForFind in dstRows)
                        {
                            iRowInSource = (int)drForFind[_iCol];
                            if (iRowInSource == iSourceCol)
                            {// нужны обновить
                                drForFind[_iValue] = sourceRow[col];
                                isFound = true;
                                break;
                            }
                        }
                        // A cell that was empty when the grid was built has no stored row, so a
                        // new one is added with the row and column codes. An edited empty cell is
                        // stored as DBNull.
                        if (!isFound)
                        {
                            // создать новые
                            var newRow = _vals.NewRow();
                            newRow[_iRow] = dr[rws];
                            newRow[_iCol] = iSourceCol;
                            newRow[_iValue] = sourceRow[col];

                            _vals.Rows.Add(newRow);
                        }
                        col++;
                    }
                }
                curRow++;
            }
            // This resets the grid's row states so the same edits are not written again on the
            // next update. The source tables keep their pending changes for the caller to save.
            dst.AcceptChanges();
        }
    }
}
