/*
 * Runs a three-tab wizard that converts a chosen CSV file to an XML file through the AppCtrl
 * passed in. Step one picks the CSV path and step two proposes or picks the XML path. Moving to
 * step three calls AppCtrl.OpenCsv and then AppCtrl.SaveXML, appending any failure text to
 * tbxErrors, and the combined result decides which controls the last tab shows. _xmlOpen makes
 * step two propose a path only until the XML box has been set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Program;

namespace ImpDeaData
{
    internal partial class frmWiz : Form
    {
        private AppCtrl _app;
        /// <summary>
        /// Set by txtXML_TextChanged and never reset, so it stays true for the form's lifetime.
        /// </summary>
        private bool _xmlOpen;

        public frmWiz(AppCtrl app)
        {
            InitializeComponent();
            _app = app;
            _xmlOpen = false;
        }

        private void cmdOpenCsv_Click(object sender, EventArgs e)
        {
            string csv = AppCtrl.ResString("OpenCsv");
            ofdOpen.Filter = csv + " (*.csv)|*.csv";
            ofdOpen.FilterIndex = 0;
            ofdOpen.DefaultExt = "csv";
            ofdOpen.FileName = "Data.csv";
            if (ofdOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                this.txtFileCsv.Text = ofdOpen.FileName;
        }

        /// <summary>
        /// On failure appends the localized error text to tbxErrors and returns false.
        /// </summary>
        private bool OpenCSV()
        {
            bool active = _app.OpenCsv(txtFileCsv.Text);
            if (!active)
                tbxErrors.Text += AppCtrl.ResString("errOpenCsv");
            return active;
        }

        /// <summary>
        /// Any exception from the save becomes its message plus a period in tbxErrors and a false
        /// result.
        /// </summary>
        private bool SaveXml()
        {
            try
            {
                _app.SaveXML(txtXML.Text);
                return true;
            }
            catch (Exception ex)
            {
                tbxErrors.Text += ex.Message + ".";
                return false;
            }
        }

        private void cmdOpenXML_Click(object sender, EventArgs e)
        {
            string xml = AppCtrl.ResString("SaveXML") + "|*.xml";
            saveDlg.Filter = xml;
            saveDlg.FilterIndex = 0;
            saveDlg.DefaultExt = "xml";
            if (saveDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                this.txtXML.Text = saveDlg.FileName;
        }

        private void cmdTo3_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Cleared here so only errors from this attempt are shown.
            tbxErrors.Text = "";
            bool active = OpenCSV();
            // The non-short-circuit & still runs the save, which can add its own error, even after
            // the CSV failed to open.
            active &= SaveXml();
            this.Cursor = Cursors.Default;
            // Success shows only the OK button and label, while failure shows help, cancel and the
            // error box instead.
            if (active)
            {
                cmdOK.Visible = true;
                lblOK.Visible = true;
                cmdHelp3.Visible = false;
                lblCancel.Visible = false;
                tbxErrors.Visible = false;
                cmdCancel.Visible = false;
            }
            else
            {
                cmdOK.Visible = false;
                lblOK.Visible = false;
                cmdHelp3.Visible = true;
                lblCancel.Visible = true;
                tbxErrors.Visible = true;
                cmdCancel.Visible = true;
            }
            tabControl1.SelectedIndex = 2;
        }

        private void cmdTo2_Click(object sender, EventArgs e)
        {
            // Assigning txtXML.Text below fires TextChanged, so a path is proposed at most once.
            if (!_xmlOpen)
            {
                string dir = null;
                try
                {
                    // Example: C:\data\Data.csv gives C:\data\Data.xml. If parsing the path
                    // throws, dir stays null.
                    dir = System.IO.Path.GetDirectoryName(txtFileCsv.Text) + "\\" + System.IO.Path.GetFileNameWithoutExtension(txtFileCsv.Text) + ".xml";
                }
                catch
                {
                }
                // With no derived path, txtXML is left unchanged and the dialog starts in
                // AppCtrl.UserDocument().
                if (string.IsNullOrEmpty(dir))
                    saveDlg.InitialDirectory = AppCtrl.UserDocument();
                else
                {
                    saveDlg.InitialDirectory = System.IO.Path.GetDirectoryName(dir);
                    txtXML.Text = dir;
                }
            }
            tabControl1.SelectedIndex = 1;
        }

        private void cmdBack1_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 0;
        }

        private void cmdBack2_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 1;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdHelp1_Click(object sender, EventArgs e)
        {
            AppCtrl.StartApp("http://www.vendor-site.example/help/3d/page_links.html");
        }

        private void txtXML_TextChanged(object sender, EventArgs e)
        {
            _xmlOpen = true;
        }
    }
}
