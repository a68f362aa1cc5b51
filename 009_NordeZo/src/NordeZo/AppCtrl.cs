namespace NordeZo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The application visual controller.
    /// </summary>
    public class AppCtrl
    {
        /// <summary>
        /// The application name.
        /// </summary>
        public const string cAppName = "WelroFen - Filler Db DeaPres v.1.0";

        /// <summary>
        /// The application code.
        /// </summary>
        public const string cAppCode = "008";

        /// <summary>
        /// The application resources.
        /// </summary>
        private static ResourceManager resource = new ResourceManager("NordeZo.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// The database controller.
        /// </summary>
        private DbCtrl _db;

        /// <summary>
        /// The mapping list between real DMUs and selected Malquiest DMU names.
        /// </summary>
        private List<bool> _lstChoiceDmu;

        /// <summary>
        /// The demo mode flag.
        /// </summary>
        public static bool gDemo;

        /// <summary>
        /// The orientation of the task.
        /// </summary>
        public DeaInputOrOutput InputOrOutputOrientedTask;

        /// <summary>
        /// Initializes a new instance of the AppCtrl class.
        /// </summary>
        public AppCtrl()
        {
            _db = new DbCtrl();
            // The application stays in demo mode until OpenDb succeeds.
            gDemo = true;
        }

        /// <summary>
        /// Holds the DMU selection to later access from another view. 
        /// </summary>
        /// <param name="lst">The DMU selection.</param>
        public void SetChoiceDmu(List<bool> lst)
        {
            // The list reference is stored, not copied, so later changes by the caller are visible
            // here.
            _lstChoiceDmu = lst;
        }

        /// <summary>
        /// Gets the database controller.
        /// </summary>
        public DbCtrl refDB
        {
            get { return _db; }
        }
        
        /// <summary>
        ///  Saves result data in database.
        /// </summary>
        /// <param name="xmlfl"> The database path.</param>
        /// <param name="dea"> The dea configuration.</param>
        /// <param name="inxPrmX"> The input index.</param>
        /// <param name="inxPrmY"> The first output index.</param>
        /// <param name="inxPrmZ"> The second output index.</param>
        /// <param name="sett"> User settings.</param>
        public void SaveDbVision(string xmlfl, DEA.CDEA dea, int inxPrmX, int inxPrmY, int inxPrmZ, UserSett sett)
        {
            string FileName = xmlfl;
            NordeZo.DeaVision.MalmTaskRunner malmTask = new NordeZo.DeaVision.MalmTaskRunner();

                malmTask.DbFolderPath = FileName;
                malmTask.DeaCalculator = new NordeZo.DeaVision.RealDea(dea, inxPrmX, inxPrmY, inxPrmZ);
                malmTask.lectureChoice = sett.LectureChoice;
                malmTask.UsrOpt = sett;

                malmTask.RunMalmTask();
         }

         /// <summary>
        /// Save 
        /// </summary>
        public void save()
        {
        }

        /// <summary>
        /// Opens a database.
        /// </summary>
        /// <param name="fd">The name of the database.</param>
        /// <returns>True, if the database opened.</returns>
        public bool OpenDb(string fd)
        {
            if (_db.IsOpen)
            {
                // Destroy runs while the old database is still open, and closeDb runs after it.
                Destroy();
                _db.closeDb();
            }
            
            // If the open fails, the previous database is already closed and gDemo keeps its
            // previous value.
            bool success = _db.openDb(fd);
            if (success)
            {
                Create();
                gDemo = false;
            }
            return success;
        }

        /// <summary>
        /// Copies the database.
        /// </summary>
        /// <param name="dstPath">The name of the database.</param>
        public void copyDBAs(string dstPath)
        {
            if (_db.IsOpen)
            {
                // Paths are compared as plain strings, so the same file written another way is not
                // caught here.
                if (_db.DbPath == dstPath)
                {
                    throw new Exception("Невозможно БД скопировать саму в себя");
                }
            }
            else
            {
                throw new Exception("Необходимо первоначально открыть БД");
            }

            if (File.Exists(dstPath))
            {
                // File.Copy without overwrite throws if the target exists, so an existing file is
                // deleted first.
                File.Delete(dstPath);
            }

            File.Copy(_db.DbPath, dstPath);
        }

        /// <summary>
        /// Compacts the database.
        /// </summary>
        /// <param name="dstPath">The name of the database.</param>
        /// <returns>True, if the database compacted.</returns>
        public bool CompactDB(string dstPath)
        {
            return true;
        }

        /// <summary>
        /// The demo database.
        /// </summary>
        /// <param name="defDbName">The default database name.</param>
        /// <returns>The demo product restore result.</returns>
        public DemoRestoreRes RestoreDemoDb(string defDbName)
        {
            DemoRestoreRes result = DemoRestoreRes.DemoRestoreNoChange;
            return result;
        }

        /// <summary>
        /// Destroys the applcation.
        /// </summary>
        private void Destroy()
        {
        }

        /// <summary>
        /// Creates the applcation.
        /// </summary>
        private void Create()
        {
        }

        /// <summary>
        /// The main form closed.
        /// </summary>
        public void frmMainClosed()
        {
            _db.closeDb();
        }

        /// <summary>
        /// Gets the application brush color.
        /// </summary>
        public static System.Drawing.Color Color1 //#E9E1FA
        {
            get
            {
                // #E9E1FA as RGB components.
                return System.Drawing.Color.FromArgb(233, 225, 250);
            }
        }

        //#E9F2FA
        /// <summary>
        /// Gets the application brush color.
        /// </summary>
        public static System.Drawing.Color Color2
        {
            get
            {
                return System.Drawing.Color.FromArgb(233, 242, 250);
            }
        }

        /// <summary>
        /// Reads string from App Resources.
        /// </summary>
        /// <param name="ResID">The identifier.</param>
        /// <returns>The string.</returns>
        public static string ResString(string ResID)
        {
            return resource.GetString(ResID);
        }

        /// <summary>
        /// Gets the path to the application.
        /// </summary>
        /// <returns>The application folder.</returns>
        public static string AppPath()
        {
            return Path.GetDirectoryName(Application.ExecutablePath);
        }

        public static string AppCmnDataPath()
        {
            // The parent of CommonAppDataPath is returned, which drops the version folder that
            // Windows Forms appends.
            return Path.GetDirectoryName(Application.CommonAppDataPath);
        }

        public static string AppUsrDataPath()
        {
            // The parent folder is returned, which drops the version folder in the same way.
            return Path.GetDirectoryName(Application.LocalUserAppDataPath);
        }

        /// <summary>
        /// Starts a process in the operating system.
        /// </summary>
        /// <param name="app">The name of the process to start.</param>
        public static void StartApp(string app)
        {
            System.Diagnostics.Process.Start(app);
        }

        /// <summary>
        /// Shows a warning with the string from the application resources.
        /// </summary>
        /// <param name="ResID">The string identifier.</param>
        public static void warnUser(string ResID)
        {
            string msg = resource.GetString(ResID);
            MessageBox.Show(msg, AppCtrl.cAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The message to a user.
        /// </summary>
        /// <param name="msg">The message.</param>
        public static void warnUserMsg(string msg)
        {
            MessageBox.Show(msg, AppCtrl.cAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The message to a user.
        /// </summary>
        /// <param name="msg">The message.</param>
        public static void infoUser(string msg)
        {
            MessageBox.Show(msg, AppCtrl.cAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The message to a user.
        /// </summary>
        /// <param name="msg">The message.</param>
        public static void errUser(string msg)
        {
            MessageBox.Show(msg, AppCtrl.cAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Converts date to SQL format
        /// </summary>
        /// <param name="Dt"> The DataTime Type Parameter</param>
        public static string DateForSQL(DateTime Dt)
        {
            string dt;
            // Dates are written as an Access literal, month first: 5 March 2011 becomes
            // #3/5/2011#.
            dt = Dt.Month.ToString() + "/" + Dt.Day.ToString() + "/" + Dt.Year.ToString();
            dt = "#" + dt + "#";
            return dt;
        }

        /// <summary>
        /// Converts double to SQL format
        /// </summary>
        /// <param name="val"> The Double Type Parameter</param>
        public static string DoubleForSQL(double val)
        {
            char Sep = ',';
            char NewSep = '.';

            // ToString follows the current culture. A comma decimal separator is replaced by a
            // dot, so "1,5" becomes "1.5".
            string strVal = val.ToString();
            string strNewVal = strVal.Replace(Sep, NewSep);

            return strNewVal;
        }

        /// <summary>
        /// Query to a user.
        /// </summary>
        /// <param name="msg">The message to a user.</param>
        /// <returns>The dialog result.</returns>
        public static DialogResult queryUser(string msg)
        {
            return MessageBox.Show(msg, AppCtrl.cAppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
    }
}
