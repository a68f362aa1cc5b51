using System;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Application controller of the DeaData program: resources, folders and user messages.
    /// </summary>
    class AppCtrl
    {
        #region COnstants
        //application name
        public const string cAppName = "DEA Analysis Data";
        #endregion

        #region Private fields
        //resource manager for localization
        static ResourceManager resource;
        //folder of the data set opened last
        static string _userDataFolder;
        #endregion

        #region Construct and disposition
        static AppCtrl()
        {
            // Specify the Resources file 
            resource = new ResourceManager("DeaData.Properties.Resources", Assembly.GetExecutingAssembly());
        }
        #endregion

        #region Application context

        #region Resource methods returning windows localized dictionaries and messages
        //get string from resource
        /// <summary>
        /// ResString
        /// </summary>
        public static string ResString(string ResID)
        {
            // Returns null when ResID is not in the resources.
            return resource.GetString(ResID);
        }
        #endregion

        /// <summary>
        /// Return the full path of the currently executing application.
        /// </summary>
        /// <returns>Directory of this application (executable)</returns>
        public static string AppPath()
        {
            return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        }
        public static string UserDocument()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        /// <summary>
        /// The folder of the data set the user opened last; the user's documents before that.
        /// </summary>
        public static string UserDataFolder
        {
            get { return _userDataFolder ?? UserDocument(); }
            set { _userDataFolder = value; }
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
        #endregion
    }
}
