/*
 * Loads a CSV file into a two-dimensional string grid, turns that grid into a typed DataSet with
 * one tTov row per data row, one tExVar row per header cell and one tData row per cell, and writes
 * the result as XML with its schema. OpenCsv must succeed before SaveXML, because the three fill
 * methods read the grid that OpenCsv stores. Static helpers give localized strings, application
 * and user folders, process start, message boxes and formatting of values for SQL text.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Windows.Forms;
using ImpDeaData;
using CsvImport;

namespace Program
{
    /// <summary>
    /// Application controller
    /// </summary>
    class AppCtrl
    {
        #region COnstants
        //application name
        public const string cAppName = "WelroFen – DEA Analysis XML-Import";
        //application code for Mutex
        public const string cAppCode = "007";
        #endregion

        #region Private fields
        //resource manager for localization
        static ResourceManager resource;
        #endregion

        #region Own fields
        
        /// <summary>
        /// Grid from the last successful OpenCsv: row 0 holds the header and column 0 of each later
        /// row holds the row name. It stays null until the first successful OpenCsv.
        /// </summary>
        private string[,] _rng;

        #endregion

        #region Construct and disposition
        /// <summary>
        /// Runs once, before any static member is used, so ResString and warnUser always find the
        /// resource manager set.
        /// </summary>
        static AppCtrl()
        {
            // Specify the Resources file 
            resource = new ResourceManager("ImpDeaData.Properties.Resources", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Konstructor controleri
        /// </summary>
        public AppCtrl()
        {
        }
        #endregion

        #region Handling files
        public bool OpenCsv(string fl)
        {
            CsvImport.ImportController ct = new ImportController(fl);
            // Any exception while parsing is swallowed and reported as false, and _rng then keeps
            // its earlier grid. The ImportController is created outside the try block, so
            // exceptions from its constructor still propagate.
            try
            {
                _rng = ct.parseFileToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void Destroy()
        {
        }

        public void SaveXML(string fl)
        {
            DeaDataDataSet ds = new DeaDataDataSet();
            // Order matters: FillVals finds tTov and tExVar rows by position and reads their
            // column 0 ids, so both tables must be filled first.
            FillTovs(ds);
            FillVars(ds);
            FillVals(ds);
            // WriteSchema puts the schema into the same XML file as the data.
            ds.WriteXml(fl, XmlWriteMode.WriteSchema);
        }

        private void FillTovs(DeaDataDataSet ds)
        {
            DataTable dtTov = ds.tTov;
            // Adds IsApp when the table has fewer than four columns, so that row[3] below exists.
            if (dtTov.Columns.Count < 4)
            {
                dtTov.Columns.Add("IsApp", typeof(bool));
            }

            DataRow row;
            // Starts at 1 to skip the header row. Column 0 of each new row is not set here, but
            // FillVals later reads it as an int id.
            for (int r = 1; r < _rng.GetLength(0); r++)
            {
                row = dtTov.NewRow();
                row[1] = _rng[r, 0];
                row[2] = true;  //IsDMU
                row[3] = false;  //IsApp
                dtTov.Rows.Add(row);
            }
        }

        private void FillVars(DeaDataDataSet ds)
        {
            DataTable dtVar = ds.tExVar;

            DataRow row;
            // Starts at 1 because header cell 0 sits above the column of row names. Each header
            // cell becomes a variable with all three flags set.
            for (int v = 1; v < _rng.GetLength(1); v++)
            {
                row = dtVar.NewRow();
                row[1] = _rng[0, v];
                row[2] = true;  //IsSelectable
                row[3] = true;  //IsInput
                row[4] = true;  //IsOutput
                dtVar.Rows.Add(row);
            }
        }

        private void FillVals(DeaDataDataSet ds)
        {
            DataTable dtDta = ds.tData;

            DataRow row, rT, rV;
            int tov_id;
            int var_id;
            // Grid row v maps to tTov row v-1 and grid column t maps to tExVar row t-1, because
            // both fills skipped index 0. Example: a 3x4 grid gives 2 tTov rows, 3 tExVar rows and
            // 6 tData rows.
            for (int v = 1; v < _rng.GetLength(0); v++)
            {
                rT = ds.tTov.Rows[v - 1];
                // Positional lookup works because the DataSet is new in SaveXML, so tTov holds
                // only the rows FillTovs added.
                tov_id = (int)rT[0];
                for (int t = 1; t < _rng.GetLength(1); t++)
                {
                    rV = ds.tExVar.Rows[t - 1];
                    row = dtDta.NewRow();
                    row[1] = tov_id;
                    row[2] = (int)rV[0];
                    // The value is stored as the raw string from the grid.
                    row[3] = _rng[v, t];
                    dtDta.Rows.Add(row);
                }
            }
        }
        

        #endregion
        
        #region Auxiliary methods
        public static void CopyFile(string src, string dst)
        {
            // The third argument lets an existing destination file be overwritten.
            File.Copy(src, dst, true);
        }

        //fill windows colors for application
        public static Color Color1 { get { return Color.FromArgb(233, 225, 250); } }
        public static Color Color2 { get { return Color.FromArgb(233, 242, 250); } }
        #endregion

        #region Application context

        #region Resource methods returning windows localized dictionaries and messages
        //get string from resource
        /// <summary>
        /// ResString
        /// </summary>
        public static string ResString(string ResID)
        {
            return resource.GetString(ResID);
        }
        #endregion

        /// <summary>
        /// Return the full path of the currently executing application.
        /// </summary>
        /// <example>If the path of your application is "C:\My Apps\HELLOWORLD\HELLOWORLD.EXE",
        /// the method returns "C:\My Apps\HELLOWORLD". If your program is being debugged in Visual
        /// Studio or by setting HELLOWORLD as the startup project in Visual Studio, the returned
        /// path is "C:\My Apps\HELLOWORLD\bin\Debug". (Note: you may need to configure the Debug tab for this.)
        /// </example>
        /// <returns>Directory of this application (executable)</returns>
        public static string AppPath()
        {
            return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        }
        public static string AppPathData()
        {
            // GetDirectoryName drops the last segment of the common application data path and
            // returns its parent folder.
            return Path.GetDirectoryName(System.Windows.Forms.Application.CommonAppDataPath);
        }
        public static string UserDocument()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        
        public static void StartApp(string app)
        {
            Process.Start(app);
        }
        public static void StartApp(string app, string args)
        {
            Process.Start(app, args);
        }
        public static void warnUser(string ResID)
        {
            string msg = resource.GetString(ResID);
            // The message text is looked up by resource id, and the window caption is the
            // application name.
            MessageBox.Show(msg, cAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public static void warnUserMsg(string msg)
        {
            MessageBox.Show(msg, cAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);            
        }
        public static void infoUser(string msg)
        {
            MessageBox.Show(msg, cAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);            
        }
        public static void errUser(string msg)
        {
            MessageBox.Show(msg, cAppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        public static string DateForSQL(DateTime Dt)
        {
            // Month comes first with no zero padding, so month 3 and day 5 give "#3/5/" followed
            // by the year and a closing "#".
            string qry = Dt.Month.ToString() + "/" + Dt.Day.ToString() + "/" + Dt.Year.ToString();
            qry = "#" + qry + "#";
            return qry;
        }

        public static string DoubleForSQL(double val)
        {
            char simDZSep = ',';
            char simJSep = '.';
            // ToString follows the current culture, so a comma decimal separator is replaced with
            // a period, e.g. "2,5" becomes "2.5".
            string tVal = val.ToString();
            string retstr = tVal.Replace(simDZSep, simJSep);
            return retstr;
        }
        public static DialogResult queryUser(string msg)
        {
            // Returns OK or Cancel, depending on the button the user pressed.
            return MessageBox.Show(msg, cAppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
        #endregion
    }
}
