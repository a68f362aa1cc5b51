using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LKM;
using NordeZo;

namespace DeaData
{
    /// <summary>
    /// Main window: opens an XML data set written by the import wizard, shows its units x variables
    /// grid and the roles of the variables, saves the edits and starts the DEA and Malmquist dialogs.
    /// </summary>
    internal class frmMain : Form
    {
        private DBCtrl _db;
        private string _path;
        private CrossTableDS _cross;
        private DataSet _crossDs;

        private Button cmdSave, cmdRunDea, cmdRunMalm;
        private DataGridView grdData, grdVars;
        private OpenFileDialog openDlg = new OpenFileDialog();

        public frmMain()
        {
            Text = Program.AppCtrl.cAppName;
            ClientSize = new Size(640, 480);
            AddButton("Open...", 8, cmdOpen_Click);
            cmdSave = AddButton("Save", 96, cmdSave_Click);
            cmdRunDea = AddButton("DEA...", 184, cmdRunDea_Click);
            cmdRunMalm = AddButton("Malmquist...", 272, cmdRunMalm_Click);
            cmdSave.Enabled = cmdRunDea.Enabled = cmdRunMalm.Enabled = false;
            grdData = AddGrid(40, 272, AnchorStyles.Top | AnchorStyles.Bottom);
            grdVars = AddGrid(320, 152, AnchorStyles.Bottom);
            // A cell that is not a number is refused with the program's own message.
            grdData.DataError += (s, e) => Program.AppCtrl.warnUserMsg(Program.AppCtrl.ResString("wDblValNotValid"));
            openDlg.Filter = "XML (*.xml)|*.xml";
            FormClosing += (s, e) => e.Cancel = !AskSave();
        }

        private Button AddButton(string text, int x, EventHandler click)
        {
            var cmd = new Button { Text = text, Location = new Point(x, 8), Size = new Size(80, 26) };
            cmd.Click += click;
            Controls.Add(cmd);
            return cmd;
        }

        private DataGridView AddGrid(int y, int height, AnchorStyles anchor)
        {
            // Rows are neither added nor deleted here: the cross table is matched to the data set
            // row by row.
            var grd = new DataGridView
            {
                Location = new Point(8, y),
                Size = new Size(624, height),
                Anchor = anchor | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false
            };
            Controls.Add(grd);
            return grd;
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            if (!AskSave())
                return;
            openDlg.InitialDirectory = Program.AppCtrl.UserDataFolder;
            if (openDlg.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                var db = new DBCtrl(openDlg.FileName);
                _cross = new CrossTableDS(db.DS.Tables["tExVar"], db.DS.Tables["tTov"], db.DS.Tables["tData"],
                    "DMU", 1, 1, 2, 1, 3);
                _crossDs = _cross.createCross();
                _db = db;
            }
            catch (Exception ex)
            {
                Program.AppCtrl.errUser(Program.AppCtrl.ResString("wErrOpenDbDea") + "\n" + ex.Message);
                return;
            }
            _path = openDlg.FileName;
            Program.AppCtrl.UserDataFolder = Path.GetDirectoryName(_path);
            Text = Program.AppCtrl.cAppName + " - " + Path.GetFileName(_path);
            grdData.DataSource = _crossDs.Tables[0];
            grdVars.DataSource = _db.DS.Tables["tExVar"];
            cmdSave.Enabled = cmdRunDea.Enabled = cmdRunMalm.Enabled = true;
        }

        /// <summary>
        /// Ends the edits under way in both grids and writes the grid's values into the data set.
        /// </summary>
        private void CommitEdits()
        {
            grdData.EndEdit();
            grdVars.EndEdit();
            BindingContext[grdData.DataSource].EndCurrentEdit();
            BindingContext[grdVars.DataSource].EndCurrentEdit();
            _cross.updateValues(_crossDs);
        }

        private bool Save()
        {
            try
            {
                CommitEdits();
                _db.DS.WriteXml(_path, XmlWriteMode.WriteSchema);
                _db.DS.AcceptChanges();
                return true;
            }
            catch (Exception ex)
            {
                Program.AppCtrl.errUser(Program.AppCtrl.ResString("wErrSave") + "\n" + ex.Message);
                return false;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Offers to save unsaved edits. Returns false when the user cancels.
        /// </summary>
        private bool AskSave()
        {
            if (_db == null)
                return true;
            CommitEdits();
            if (!_db.DS.HasChanges())
                return true;
            DialogResult res = MessageBox.Show(Program.AppCtrl.ResString("valSaveChanges_"), Program.AppCtrl.cAppName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
                return Save();
            return res == DialogResult.No;
        }

        /// <summary>
        /// A new calculator for each run, since it caches the data it reads; null when the data set
        /// has no units or lacks inputs or outputs.
        /// </summary>
        private DeaCalcForLect NewCalc()
        {
            CommitEdits();
            var calc = new DeaCalcForLect(_db, _path, new UserSett());
            if (calc.CountObj == 0 || calc.ValidateParams() != ParamOut.ParamsOK)
            {
                Program.AppCtrl.warnUserMsg(Program.AppCtrl.ResString("wErrCountDbDea"));
                return null;
            }
            return calc;
        }

        private void cmdRunDea_Click(object sender, EventArgs e)
        {
            DeaCalcForLect calc = NewCalc();
            if (calc != null)
                using (var frm = new frmRunDea(calc))
                    frm.ShowDialog(this);
        }

        private void cmdRunMalm_Click(object sender, EventArgs e)
        {
            DeaCalcForLect calc = NewCalc();
            if (calc != null)
                using (var frm = new frmRunMalm(calc))
                    frm.ShowDialog(this);
        }
    }
}
