/*
 * Checks that a fixed set of report templates (.mrt) and dataset schemas (.xsd) exist in the
 * directory of the given path. GetMissingFiles1 lists each absent name, and CopyFiles fills the
 * gaps from the "REPORT TEMPLATES" folder under the application path. Both build each target path
 * the same way from the directory and the file name. A failed copy is reported to the user, and
 * the loop moves on to the next file.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Program;

namespace DeaData
{
    internal class RptFilesValidator
    {
        /// <summary>
        /// Every name here is checked and copied, so a new entry must also exist in the templates
        /// folder or its copy fails with an error message.
        /// </summary>
        private static readonly string[] _lstFiles = new string[]
        { 
            "stiRepCol1Txt.mrt",
            "stiRepCol3AllTxt_1.mrt",
            "stiRepCol4Txt_1.mrt",
            "stiRepCol6AllTxt.mrt",
            "stiRepCol9AllTxt.mrt",
            "stiRepGistoCol4Txt.mrt",
            "stiRepCol12AllTxt.mrt",
            "dbRptsDataSet_Col1AllTxt.xsd",
            "dbRptsDataSet_Col3AllTxt.xsd",
            "dbRptsDataSet1_6.xsd",
            "dbRptsDataSet_Col6AllTxt.xsd",
            "dbRptsDataSet_Col9AllTxt.xsd",
            "dbRptsDataSet_GistoCol4Txt.xsd",
            "dbRptsDataSet_Col12AllTxt.xsd"            
        };

        private string _fullpath;

        public RptFilesValidator(string fullpath)
        {
            _fullpath = fullpath;
        }

        public string DirName
        {
            get { return Path.GetDirectoryName(_fullpath); }
        }

        /// <summary>
        /// Returns one name per line, each with a trailing newline, or an empty string when nothing
        /// is missing.
        /// </summary>
        public string GetMissingFiles1()
        {
            var sb = new StringBuilder();
            var dirname = Path.GetDirectoryName(_fullpath);
            for (int i = 0; i < _lstFiles.Length; i++)
            {
                var file = dirname +  @"\" + _lstFiles[i];
                if (!File.Exists(file))
                {
                    sb.AppendLine(_lstFiles[i]);
                }
            }
            return sb.ToString();            
        }

        public void CopyFiles()
        {
            var appPath = AppCtrl.AppPath();
            var reportTemplatePath = appPath + @"\REPORT TEMPLATES\";

            var dirname = Path.GetDirectoryName(_fullpath);
            for (int i = 0; i < _lstFiles.Length; i++)
            {
                var file = dirname + @"\" + _lstFiles[i];
                // Files already present are skipped, so existing copies are never overwritten.
                if (!File.Exists(file))
                {
                    var src = reportTemplatePath + _lstFiles[i];
                    try
                    {
                        File.Copy(src, file);                        
                    }
                    catch (Exception ex)
                    {
                        // Each copy is caught on its own, so a missing source reports its message
                        // without stopping the remaining copies.
                        AppCtrl.errUser(ex.Message);                        
                    }
                }
            }

        }


    }
}
