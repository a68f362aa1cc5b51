/*
 * Shows a dialog that collects the options for a Malmquist-DEA run and hands them to a
 * DeaCalcForLect controller. The options are input or output orientation and one of three base
 * strategies: adjacent, fixed base period, or seasonal shift. The constructor builds the controls,
 * then FillForm reads the counts and time periods from the controller, fills the period combo and
 * shift spinner, and leaves both disabled until their radio button is chosen. On run, the form
 * shows data warnings, asks for an output folder, copies the chosen options into the controller,
 * calls Run, reports the elapsed time and closes with OK. Cancel closes with Cancel.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using NordeZo;
using DEA;

namespace DeaData
{
    internal class frmRunMalm : Form
    {
        /// <summary>
        /// Parameter count and output-parameter count, read from the controller in FillForm; the
        /// first is also shown in lblCountPrm.
        /// </summary>
        private int _countPrm;
        private int _countOutPrm;
        /// <summary>
        /// Controller passed to the constructor; it supplies the data and counts and receives the
        /// folder, the options and the Run call.
        /// </summary>
        private DeaCalcForLect _ctrl;


        //  Malmquist-DEA.
        // Malm: Entrada o Salida.
        private DeaInputOrOutput _InOut;
        // Malm: calculation strategy.
        private CalcStrategy _calcStrategy;

        /// <summary>
        /// Time period names from the controller; their order gives the indexes the combo shows and
        /// the base-period index sent to the controller.
        /// </summary>
        private List<string> _lstTimePeriods;
        // Malm: Base Fija.
        private int _inxBasePeriod = 0;
        // Malm: desplazamiento de año.
        private int _newPeriodShiftValue = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rdbSeasonalMalm;
        private System.Windows.Forms.RadioButton rdbFixedBaseMalm;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdbOutputDea;
        private System.Windows.Forms.RadioButton rdbInputDea;
        private System.Windows.Forms.Label lblCountPrm;
        private System.Windows.Forms.Label lblCountObj;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdRunMalm;
        private System.Windows.Forms.Label lblNewPeriodShift;
        private System.Windows.Forms.Label lblBasePeriod;
        private System.Windows.Forms.NumericUpDown upDownNewPeriodShift;
        private System.Windows.Forms.ComboBox cmbxTimePeriods;
        private System.Windows.Forms.SaveFileDialog saveDlg;
        private System.Windows.Forms.RadioButton rdbAdjacentBaseMalm;
        private System.Windows.Forms.FolderBrowserDialog folderDlg;

        /// <summary>
        /// Initializes a new instance of the frmRunMalm class.
        /// </summary>
        public frmRunMalm(DeaCalcForLect ctrl)
        {
            // Must come before FillForm, which writes to the controls created here.
            InitializeComponent();

            // + Get current DEA parameters and data for run.
            _ctrl = ctrl;
            FillForm();
        }

        /// <summary>
        /// FillForm.
        /// </summary>
        private void FillForm()
        {
            // Counts are cached before the labels and combo are filled from them.
            _countPrm = _ctrl.CountPrm;
            _countOutPrm = _ctrl.CountOutPrm();

            // List of strings with time periods for Malmquist-DEA Base Fija.
            _lstTimePeriods = _ctrl.GetTimePeriods();

            // fill basePeriod combo choices.
            int iCount = _lstTimePeriods.Count;

            // Label Objs. / Label Params.
            lblCountObj.Text = _ctrl.CountObj.ToString();
            lblCountPrm.Text = _countPrm.ToString();

            //  fillTimePeriod....combo.
            for (int i = 0; i < iCount; i++)
            {
                // Adds the periods in list order, so combo index i is list index i.
                cmbxTimePeriods.Items.Add(_lstTimePeriods[i].ToString());
            }

            // Initial values.
            upDownNewPeriodShift.Minimum = 1;
            // Minimum is set before Maximum and Value, so the value 1 stays inside the range. With
            // three periods, the shift can be 1 to 3.
            upDownNewPeriodShift.Maximum = iCount;
            upDownNewPeriodShift.Value = 1;

            //  Malm. Disable controls.
            this.lblBasePeriod.Enabled = false;
            this.cmbxTimePeriods.Enabled = false;
            // DropDownList stops free typing, so SelectedIndex always names a listed period.
            this.cmbxTimePeriods.DropDownStyle = ComboBoxStyle.DropDownList;
            // Needs at least one time period, because index 0 cannot be selected in an empty
            // combo.
            this.cmbxTimePeriods.SelectedIndex = 0;

            // The designer checks the adjacent radio before wiring its handler, so no handler runs
            // at startup. These lines set the disabled state to match that default directly.
            this.lblNewPeriodShift.Enabled = false;
            this.upDownNewPeriodShift.Enabled = false;

            // The defaults match the designer's checked radios: output orientation and adjacent
            // base. cmdRunMalm_Click overwrites all four fields from the controls before a run.
            SetInitialMalmOptions();

        }

        private void SetInitialMalmOptions()
        {
            _InOut = DeaInputOrOutput.Output;

            _calcStrategy = CalcStrategy.AdjacentBase;
            _inxBasePeriod = 0;
            // A shift of 1 is the same value the adjacent and fixed-base strategies send at run
            // time.
            _newPeriodShiftValue = 1;
        }


        /// <summary>
        /// Builds a descriptive name from the current counts and orientation. For example, 20 DMUs
        /// with 5 parameters, 2 of them outputs, under output orientation give the prefix followed
        /// by "_20dmu_5prm_3in_2out_outputTask".
        /// </summary>
        private string BuildFileName()
        {
            StringBuilder res = new StringBuilder();

            res.Append("Tutor3D");
            res.Append('_');
            res.Append(_ctrl.CountObj);
            res.Append("dmu");
            res.Append('_');

            int countPrm = _ctrl.CountPrm;
            int countOutPrm = _ctrl.CountOutPrm();
            // Input count is derived as total parameters minus outputs, so it relies on the
            // controller's two counts agreeing.
            int countInPrm = countPrm - countOutPrm;

            res.Append(countPrm);
            res.Append("prm");
            res.Append('_');
            res.Append(countInPrm);
            res.Append("in");
            res.Append('_');
            res.Append(countOutPrm);
            res.Append("out");
            res.Append('_');

            // Uses the stored field, not the radio buttons, so the result reflects the last value
            // set in SetInitialMalmOptions or cmdRunMalm_Click.
            if (_InOut == DeaInputOrOutput.Input)
            {
                res.Append("inputTask");
            }
            else
            {
                res.Append("outputTask");
            }

            return res.ToString();
        }

        /// <summary>
        /// Open folder dialog. 
        /// 
        /// Sets _ctrl.DbPath if the dialog resulted as OK.
        /// </summary>
        /// <returns> True if resulted as OK; false otherwise.</returns>
        private bool OpenDlgSave()
        {
            string fileTypes = Program.AppCtrl.ResString("cr_0010_");

            string filters = fileTypes
             + @" WelroFen - Malmquist Index Software v2.3|*.xml";

            string multipleInstance = Program.AppCtrl.ResString("cr_0020_");

            folderDlg.Description = multipleInstance;
            folderDlg.SelectedPath = Program.AppCtrl.UserDataFolder;

            // Only an OK result changes DbPath. Cancelling leaves the previous path and returns
            // false, which stops the run in cmdRunMalm_Click.
            if (folderDlg.ShowDialog() == DialogResult.OK)
            {
                _ctrl.DbPath = folderDlg.SelectedPath;
                return true;
            }

            return false;
        }

        private DeaInputOrOutput GetInputOrOutputTask()
        {
            DeaInputOrOutput deaIO;

            // Input and output sit in one group box, so only one can be checked. Anything other
            // than input counts as output.
            if (rdbInputDea.Checked)
            {
                deaIO = DeaInputOrOutput.Input;
            }
            else
            {
                deaIO = DeaInputOrOutput.Output;
            }

            return deaIO;
        }

        /// <summary>
        /// GetMalmMethod(). Returns a value from CalcStrategy enumeration.
        /// </summary>
        /// <returns>CalcStrategy.</returns>
        private CalcStrategy GetMalmMethod()
        {
            // Starts from adjacent base, so if no strategy radio is checked the result is still a
            // valid strategy.
            CalcStrategy method = CalcStrategy.AdjacentBase;

            if (rdbAdjacentBaseMalm.Checked)
            {
                method = CalcStrategy.AdjacentBase;
            }
            else if (rdbFixedBaseMalm.Checked)
            {
                method = CalcStrategy.CalcFromeBase;
            }
            else if (rdbSeasonalMalm.Checked)
            {
                method = CalcStrategy.Seasonal;
            }

            return method;
        }

        /// <summary>
        /// Run Malmquist-DEA Analysis if an output folder is obtained.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdRunMalm_Click(object sender, EventArgs e)
        {
            // + 0. WARNING if any DMU has empty or no one valid parameter / indicator.
            string msg1, msg2;
            // Shows the warning only when ReplaceNul returns true. None of the checks here returns
            // early, so the run continues after any warning.
            if (_ctrl.ReplaceNul())
            {
                msg1 = Program.AppCtrl.ResString("cr_0190_");
                msg2 = Program.AppCtrl.ResString("cr_0200_");
                Program.AppCtrl.warnUserMsg(msg1 + "\n" + msg2);
            }


            // WARNING 2. Relacion #DMU/(#inputs+#outputs) < 5 ?
            int iOrd = _ctrl.CountObj;
            int iCol = _ctrl.CountPrm;

            // The cast forces floating-point division: 12 DMUs over 3 parameters gives 4.0, which
            // triggers the warning, while integer division would also give 4 but would lose
            // fractions such as 4.8. With zero parameters, the ratio is infinity or NaN, and
            // neither compares below 5.
            double cociente = iOrd / (double)iCol;

            if (cociente < 5)
            {
                string princips = Program.AppCtrl.ResString("cr_0210_");
                string primWarning = Program.AppCtrl.ResString("cr_0220_");
                string secWarning = Program.AppCtrl.ResString("cr_0225_");

                Program.AppCtrl.warnUserMsg(princips + "\n"
                    + primWarning + "\n" + secWarning);
            }

            // WARNING 3. Without equivalents periods.
            bool existEqvPeriod = _ctrl.ExistEqvNamesObj();

            // Warns when the controller reports objects with equivalent names.
            if (existEqvPeriod)
            {
                string princips = Program.AppCtrl.ResString("cr_0230_");
                string primWarning = Program.AppCtrl.ResString("cr_0240_");
                string secWarning = Program.AppCtrl.ResString("cr_0250_");

                Program.AppCtrl.warnUserMsg(princips + "\n"
                    + primWarning + "\n" + secWarning);
            }

            // For output folder.
            if (OpenDlgSave())
            {
                // + 4.1. Run or update results.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Lets the wait cursor paint before the long Run call holds the UI thread.
                System.Windows.Forms.Application.DoEvents();

                try
                {
                    DateTime tIni = DateTime.Now;

                    _calcStrategy = GetMalmMethod();
                    _InOut = GetInputOrOutputTask();

                    // Each strategy sends its own pair of values. Fixed base sends the chosen
                    // combo index with shift 1. Adjacent sends index 0 with shift 1. Seasonal
                    // sends index 0 with the spinner value, converted from decimal.
                    if (_calcStrategy == CalcStrategy.CalcFromeBase)
                    {
                        _inxBasePeriod = this.cmbxTimePeriods.SelectedIndex;
                        _newPeriodShiftValue = 1;
                    }
                    else if (_calcStrategy == CalcStrategy.AdjacentBase)
                    {
                        _inxBasePeriod = 0;
                        _newPeriodShiftValue = 1;
                    }
                    else if (_calcStrategy == CalcStrategy.Seasonal)
                    {
                        _inxBasePeriod = 0;
                        _newPeriodShiftValue = Convert.ToInt32(this.upDownNewPeriodShift.Value);
                    }

                    // The strategy, base index and shift are handed to the controller before Run
                    // is called.
                    _ctrl.SetMalmCalcStrategy(_calcStrategy);
                    _ctrl.SetMalmInxBasePeriod(_inxBasePeriod);
                    _ctrl.SetMalmNewPeriodShiftValue(_newPeriodShiftValue);

                    _ctrl.Run(0, 0, 0, _InOut);

                    // * Time duration.
                    DateTime tFin = DateTime.Now;

                    // These are the TimeSpan components, not totals. A run of 1 h 2 min 5.7 s
                    // reports 1, 2 and 5, and any whole days are not shown.
                    int diffHou = (tFin - tIni).Hours;
                    int diffMin = (tFin - tIni).Minutes;
                    int diffSec = (tFin - tIni).Seconds;

                    string realMalmSw = Program.AppCtrl.ResString("cr_0030_");

                    string execTime = Program.AppCtrl.ResString("cr_0042_");
                    string strHou = Program.AppCtrl.ResString("cr_0043_");
                    string strMin = Program.AppCtrl.ResString("cr_0044_");
                    string strSec = Program.AppCtrl.ResString("cr_0045_");

                    Program.AppCtrl.infoUser(realMalmSw + "\n" +
                        execTime + ": " + diffHou + " " + strHou + " " +
                        diffMin + " " + strMin + " " +
                        diffSec + " " + strSec);

                    string endOfProcess = Program.AppCtrl.ResString("cr_0050_");
                    Program.AppCtrl.infoUser(endOfProcess);

                    // The form closes with OK only after Run and both messages succeed.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (Exception err)
                {
                    // On any exception, the message is shown and the form stays open, so the user
                    // can change options and retry.
                    Program.AppCtrl.errUser(err.Message);
                }
                finally
                {
                    // Restores the cursor on both success and failure.
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closes without running, so the caller sees a Cancel result.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// rdbFixedBaseMalm_CheckedChanged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbFixedBaseMalm_CheckedChanged(object sender, EventArgs e)
        {
            // Radio buttons in one group raise CheckedChanged both when checked and when
            // unchecked. The else branch disables the base-period combo when another strategy
            // takes over.
            if (rdbFixedBaseMalm.Checked)
            {
                this.lblBasePeriod.Enabled = true;
                this.cmbxTimePeriods.Enabled = true;
                // Also clears the shift controls, so only the fixed-base options are active.
                this.lblNewPeriodShift.Enabled = false;
                this.upDownNewPeriodShift.Enabled = false;
            }
            else
            {
                this.lblBasePeriod.Enabled = false;
                this.cmbxTimePeriods.Enabled = false;
            }
        }

        /// <summary>
        /// rdbSlidingBaseMalm_CheckedChanged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbSlidingBaseMalm_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to rdbSeasonalMalm. It enables the shift spinner only while seasonal is
            // checked.
            if (rdbSeasonalMalm.Checked)
            {
                this.lblNewPeriodShift.Enabled = true;
                this.upDownNewPeriodShift.Enabled = true;
            }
            else // Without checked.
            {
                this.lblNewPeriodShift.Enabled = false;
                this.upDownNewPeriodShift.Enabled = false;
            }
        }

        /// <summary>
        /// rdbAdjacentBaseMalm_CheckedChanged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbAdjacentBaseMalm_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when checked. Unchecking is left to the handler of the radio that becomes
            // checked.
            if (rdbAdjacentBaseMalm.Checked)
            {
                this.lblBasePeriod.Enabled = false;
                this.cmbxTimePeriods.Enabled = false;
                this.lblNewPeriodShift.Enabled = false;
                this.upDownNewPeriodShift.Enabled = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created non-control components. Controls are released by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, text and positions come from the form's resources. Only the strategy radios and
        /// the two buttons get event handlers, and the orientation radios are read directly when
        /// the user runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRunMalm));
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rdbAdjacentBaseMalm = new System.Windows.Forms.RadioButton();
            this.lblNewPeriodShift = new System.Windows.Forms.Label();
            this.lblBasePeriod = new System.Windows.Forms.Label();
            this.upDownNewPeriodShift = new System.Windows.Forms.NumericUpDown();
            this.cmbxTimePeriods = new System.Windows.Forms.ComboBox();
            this.rdbSeasonalMalm = new System.Windows.Forms.RadioButton();
            this.rdbFixedBaseMalm = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdbOutputDea = new System.Windows.Forms.RadioButton();
            this.rdbInputDea = new System.Windows.Forms.RadioButton();
            this.lblCountPrm = new System.Windows.Forms.Label();
            this.lblCountObj = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdRunMalm = new System.Windows.Forms.Button();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.folderDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownNewPeriodShift)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rdbAdjacentBaseMalm);
            this.groupBox6.Controls.Add(this.lblNewPeriodShift);
            this.groupBox6.Controls.Add(this.lblBasePeriod);
            this.groupBox6.Controls.Add(this.upDownNewPeriodShift);
            this.groupBox6.Controls.Add(this.cmbxTimePeriods);
            this.groupBox6.Controls.Add(this.rdbSeasonalMalm);
            this.groupBox6.Controls.Add(this.rdbFixedBaseMalm);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // rdbAdjacentBaseMalm
            // 
            resources.ApplyResources(this.rdbAdjacentBaseMalm, "rdbAdjacentBaseMalm");
            this.rdbAdjacentBaseMalm.Checked = true;
            this.rdbAdjacentBaseMalm.Name = "rdbAdjacentBaseMalm";
            this.rdbAdjacentBaseMalm.TabStop = true;
            this.rdbAdjacentBaseMalm.UseVisualStyleBackColor = true;
            this.rdbAdjacentBaseMalm.CheckedChanged += new System.EventHandler(this.rdbAdjacentBaseMalm_CheckedChanged);
            // 
            // lblNewPeriodShift
            // 
            resources.ApplyResources(this.lblNewPeriodShift, "lblNewPeriodShift");
            this.lblNewPeriodShift.Name = "lblNewPeriodShift";
            // 
            // lblBasePeriod
            // 
            resources.ApplyResources(this.lblBasePeriod, "lblBasePeriod");
            this.lblBasePeriod.Name = "lblBasePeriod";
            // 
            // upDownNewPeriodShift
            // 
            resources.ApplyResources(this.upDownNewPeriodShift, "upDownNewPeriodShift");
            this.upDownNewPeriodShift.Name = "upDownNewPeriodShift";
            // 
            // cmbxTimePeriods
            // 
            this.cmbxTimePeriods.FormattingEnabled = true;
            resources.ApplyResources(this.cmbxTimePeriods, "cmbxTimePeriods");
            this.cmbxTimePeriods.Name = "cmbxTimePeriods";
            // 
            // rdbSeasonalMalm
            // 
            resources.ApplyResources(this.rdbSeasonalMalm, "rdbSeasonalMalm");
            this.rdbSeasonalMalm.Name = "rdbSeasonalMalm";
            this.rdbSeasonalMalm.UseVisualStyleBackColor = true;
            this.rdbSeasonalMalm.CheckedChanged += new System.EventHandler(this.rdbSlidingBaseMalm_CheckedChanged);
            // 
            // rdbFixedBaseMalm
            // 
            resources.ApplyResources(this.rdbFixedBaseMalm, "rdbFixedBaseMalm");
            this.rdbFixedBaseMalm.Name = "rdbFixedBaseMalm";
            this.rdbFixedBaseMalm.UseVisualStyleBackColor = true;
            this.rdbFixedBaseMalm.CheckedChanged += new System.EventHandler(this.rdbFixedBaseMalm_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdbOutputDea);
            this.groupBox3.Controls.Add(this.rdbInputDea);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rdbOutputDea
            // 
            resources.ApplyResources(this.rdbOutputDea, "rdbOutputDea");
            this.rdbOutputDea.Checked = true;
            this.rdbOutputDea.Name = "rdbOutputDea";
            this.rdbOutputDea.TabStop = true;
            this.rdbOutputDea.UseVisualStyleBackColor = true;
            // 
            // rdbInputDea
            // 
            resources.ApplyResources(this.rdbInputDea, "rdbInputDea");
            this.rdbInputDea.Name = "rdbInputDea";
            this.rdbInputDea.UseVisualStyleBackColor = true;
            // 
            // lblCountPrm
            // 
            resources.ApplyResources(this.lblCountPrm, "lblCountPrm");
            this.lblCountPrm.Name = "lblCountPrm";
            // 
            // lblCountObj
            // 
            resources.ApplyResources(this.lblCountObj, "lblCountObj");
            this.lblCountObj.Name = "lblCountObj";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdRunMalm
            // 
            this.cmdRunMalm.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            resources.ApplyResources(this.cmdRunMalm, "cmdRunMalm");
            this.cmdRunMalm.Name = "cmdRunMalm";
            this.cmdRunMalm.UseVisualStyleBackColor = false;
            this.cmdRunMalm.Click += new System.EventHandler(this.cmdRunMalm_Click);
            // 
            // frmRunMalm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdRunMalm);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lblCountPrm);
            this.Controls.Add(this.lblCountObj);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRunMalm";
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownNewPeriodShift)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
