/*
 * A dialog that reads the parameter and object counts of a DEA task from a DeaCalcForLect
 * controller and shows one of three tabs: two parameters, three parameters with one output, or any
 * other layout. FillForm runs once from the constructor; it picks the tab, disables the other two,
 * and fills that tab's labels and combo boxes. On OK the form shows non-blocking warnings and then
 * calls the validate method for the shown tab. That method writes the axis indices _iX, _iY, _iZ
 * and _InOut. A save dialog then sets the controller's output folder, and only then is Run called
 * with those fields. The validate step must come before the save dialog, because the suggested
 * file name depends on _InOut.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DeaData;
using NordeZo;

namespace DeaData 
{
	/// <summary>
	/// The caller owns the controller passed in, and the form keeps it only as a reference. The
	/// caller tells a completed run from a cancel by the DialogResult, which is set before the form
	/// closes.
	/// </summary>
	internal class frmRunDea : Form 
	{
		#region constructor
		public frmRunDea(
			DeaCalcForLect ctrl ) : base ()
		{
			// The controls must exist before FillForm writes to them, and _ctrl must be set before
			// FillForm reads it, so these three calls must stay in this order.
			InitializeComponent();
			_ctrl = ctrl;
			FillForm();
		}
		#endregion

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
        private RadioButton rdbOutputDeaTask;
        private RadioButton rdbInputDeaTask;
        private RadioButton rdbModel3D;
        private RadioButton rdbMode2D;
        private TabControl tabControl1;
        private TabPage tab2D;
        private TabPage tab3D_1out_2in;
        private TabPage tab3DManyParams;
        private Label label11;
        private Label label12;
        private Label lblCountPrm_2D;
        private Label lblCountObj_2D;
        private Label label9;
        private Label label10;
        private GroupBox groupBox1;
        private RadioButton rdbOutputDea_3D_1out;
        private RadioButton rdbInputDea_3D_1out;
        private ComboBox cmbZ_3D_1out;
        private Label label15;
        private Label label14;
        private ComboBox cmbX_3D_1out;
        private Label label13;
        private Label lblCountPrm_3D_1out;
        private Label lblCountObj_3D_1out;
        private Label label5;
        private Label label6;
        private GroupBox groupBox2;
        private RadioButton rdbOutputDea_3D_manyParams;
        private RadioButton rdbInputDea_3D_manyParams;
        private ComboBox cmbZ_3D_manyParams;
        private Label label1;
        private Label label2;
        private ComboBox cmbX_3D_manyParams;
        private Label label16;
        private Label lblCountPrm_3D_manyParams;
        private Label lblCountObj_3D_manyParams;
        private Label label19;
        private Label label20;
        private Button cmdCancel;
        private Button cmdOK;
        private Label label23;
        private Label label22;
        private Label label21;
        private ComboBox cmbY_3D_manyParams;
        private GroupBox groupBox3;
        private RadioButton rdbOutputDea_2D;
        private RadioButton rdbInputDea_2D;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private Label lblPrmXName_2D;
        private Label lblXOrientation_2D;
        private Label lblYOrientation_2D;
        private Label lblPrmYName_2D;
        private Label lblZOrientation_3D_1out;
        private Label lblXOrientation_3D_1out;
        private Label lblYOrientation_3D_1out;
        private Label lblPrmYName_3D_1out;
        private Label lblZOrientation_3D_manyParams;
        private Label lblXOrientation_3D_manyParams;
        private Label lblYOrientation_3D_manyParams;
        private Label label4;
        private Label label3;
        private Label lblChoose3DPrm;
        private SaveFileDialog saveDlg;
        private GroupBox groupBox6;
        private RadioButton radioButton12;
        private RadioButton radioButton13;
        private RadioButton radioButton14;
        private GroupBox groupBox5;
        private RadioButton radioButton9;
        private RadioButton radioButton10;
        private RadioButton radioButton11;
        private GroupBox groupBox4;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private RadioButton radioButton7;
        private RadioButton radioButton8;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer's component container; a
			// finalizer-driven call skips straight to the base class.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRunDea));
            this.rdbOutputDeaTask = new System.Windows.Forms.RadioButton();
            this.rdbInputDeaTask = new System.Windows.Forms.RadioButton();
            this.rdbModel3D = new System.Windows.Forms.RadioButton();
            this.rdbMode2D = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tab2D = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.radioButton12 = new System.Windows.Forms.RadioButton();
            this.radioButton13 = new System.Windows.Forms.RadioButton();
            this.radioButton14 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.lblPrmXName_2D = new System.Windows.Forms.Label();
            this.lblXOrientation_2D = new System.Windows.Forms.Label();
            this.lblYOrientation_2D = new System.Windows.Forms.Label();
            this.lblPrmYName_2D = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdbOutputDea_2D = new System.Windows.Forms.RadioButton();
            this.rdbInputDea_2D = new System.Windows.Forms.RadioButton();
            this.label23 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblCountPrm_2D = new System.Windows.Forms.Label();
            this.lblCountObj_2D = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tab3D_1out_2in = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.radioButton11 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.lblZOrientation_3D_1out = new System.Windows.Forms.Label();
            this.lblXOrientation_3D_1out = new System.Windows.Forms.Label();
            this.lblYOrientation_3D_1out = new System.Windows.Forms.Label();
            this.lblPrmYName_3D_1out = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdbOutputDea_3D_1out = new System.Windows.Forms.RadioButton();
            this.rdbInputDea_3D_1out = new System.Windows.Forms.RadioButton();
            this.cmbZ_3D_1out = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbX_3D_1out = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lblCountPrm_3D_1out = new System.Windows.Forms.Label();
            this.lblCountObj_3D_1out = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tab3DManyParams = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.lblChoose3DPrm = new System.Windows.Forms.Label();
            this.lblZOrientation_3D_manyParams = new System.Windows.Forms.Label();
            this.lblXOrientation_3D_manyParams = new System.Windows.Forms.Label();
            this.lblYOrientation_3D_manyParams = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbY_3D_manyParams = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdbOutputDea_3D_manyParams = new System.Windows.Forms.RadioButton();
            this.rdbInputDea_3D_manyParams = new System.Windows.Forms.RadioButton();
            this.cmbZ_3D_manyParams = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbX_3D_manyParams = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.lblCountPrm_3D_manyParams = new System.Windows.Forms.Label();
            this.lblCountObj_3D_manyParams = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.tabControl1.SuspendLayout();
            this.tab2D.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tab3D_1out_2in.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tab3DManyParams.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbOutputDeaTask
            // 
            this.rdbOutputDeaTask.AccessibleDescription = null;
            this.rdbOutputDeaTask.AccessibleName = null;
            resources.ApplyResources(this.rdbOutputDeaTask, "rdbOutputDeaTask");
            this.rdbOutputDeaTask.BackgroundImage = null;
            this.rdbOutputDeaTask.Checked = true;
            this.rdbOutputDeaTask.Font = null;
            this.rdbOutputDeaTask.Name = "rdbOutputDeaTask";
            this.rdbOutputDeaTask.TabStop = true;
            this.rdbOutputDeaTask.UseVisualStyleBackColor = true;
            // 
            // rdbInputDeaTask
            // 
            this.rdbInputDeaTask.AccessibleDescription = null;
            this.rdbInputDeaTask.AccessibleName = null;
            resources.ApplyResources(this.rdbInputDeaTask, "rdbInputDeaTask");
            this.rdbInputDeaTask.BackgroundImage = null;
            this.rdbInputDeaTask.Font = null;
            this.rdbInputDeaTask.Name = "rdbInputDeaTask";
            this.rdbInputDeaTask.UseVisualStyleBackColor = true;
            // 
            // rdbModel3D
            // 
            this.rdbModel3D.AccessibleDescription = null;
            this.rdbModel3D.AccessibleName = null;
            resources.ApplyResources(this.rdbModel3D, "rdbModel3D");
            this.rdbModel3D.BackgroundImage = null;
            this.rdbModel3D.Checked = true;
            this.rdbModel3D.Font = null;
            this.rdbModel3D.Name = "rdbModel3D";
            this.rdbModel3D.TabStop = true;
            this.rdbModel3D.UseVisualStyleBackColor = true;
            // 
            // rdbMode2D
            // 
            this.rdbMode2D.AccessibleDescription = null;
            this.rdbMode2D.AccessibleName = null;
            resources.ApplyResources(this.rdbMode2D, "rdbMode2D");
            this.rdbMode2D.BackgroundImage = null;
            this.rdbMode2D.Font = null;
            this.rdbMode2D.Name = "rdbMode2D";
            this.rdbMode2D.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = null;
            this.tabControl1.AccessibleName = null;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackgroundImage = null;
            this.tabControl1.Controls.Add(this.tab2D);
            this.tabControl1.Controls.Add(this.tab3D_1out_2in);
            this.tabControl1.Controls.Add(this.tab3DManyParams);
            this.tabControl1.Font = null;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tab2D
            // 
            this.tab2D.AccessibleDescription = null;
            this.tab2D.AccessibleName = null;
            resources.ApplyResources(this.tab2D, "tab2D");
            this.tab2D.BackgroundImage = null;
            this.tab2D.Controls.Add(this.groupBox6);
            this.tab2D.Controls.Add(this.label4);
            this.tab2D.Controls.Add(this.lblPrmXName_2D);
            this.tab2D.Controls.Add(this.lblXOrientation_2D);
            this.tab2D.Controls.Add(this.lblYOrientation_2D);
            this.tab2D.Controls.Add(this.lblPrmYName_2D);
            this.tab2D.Controls.Add(this.groupBox3);
            this.tab2D.Controls.Add(this.label23);
            this.tab2D.Controls.Add(this.label11);
            this.tab2D.Controls.Add(this.label12);
            this.tab2D.Controls.Add(this.lblCountPrm_2D);
            this.tab2D.Controls.Add(this.lblCountObj_2D);
            this.tab2D.Controls.Add(this.label9);
            this.tab2D.Controls.Add(this.label10);
            this.tab2D.Font = null;
            this.tab2D.Name = "tab2D";
            this.tab2D.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.AccessibleDescription = null;
            this.groupBox6.AccessibleName = null;
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.BackgroundImage = null;
            this.groupBox6.Controls.Add(this.radioButton12);
            this.groupBox6.Controls.Add(this.radioButton13);
            this.groupBox6.Controls.Add(this.radioButton14);
            this.groupBox6.Font = null;
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // radioButton12
            // 
            this.radioButton12.AccessibleDescription = null;
            this.radioButton12.AccessibleName = null;
            resources.ApplyResources(this.radioButton12, "radioButton12");
            this.radioButton12.BackgroundImage = null;
            this.radioButton12.Font = null;
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.UseVisualStyleBackColor = true;
            // 
            // radioButton13
            // 
            this.radioButton13.AccessibleDescription = null;
            this.radioButton13.AccessibleName = null;
            resources.ApplyResources(this.radioButton13, "radioButton13");
            this.radioButton13.BackgroundImage = null;
            this.radioButton13.Checked = true;
            this.radioButton13.Font = null;
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.TabStop = true;
            this.radioButton13.UseVisualStyleBackColor = true;
            // 
            // radioButton14
            // 
            this.radioButton14.AccessibleDescription = null;
            this.radioButton14.AccessibleName = null;
            resources.ApplyResources(this.radioButton14, "radioButton14");
            this.radioButton14.BackgroundImage = null;
            this.radioButton14.Font = null;
            this.radioButton14.Name = "radioButton14";
            this.radioButton14.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // lblPrmXName_2D
            // 
            this.lblPrmXName_2D.AccessibleDescription = null;
            this.lblPrmXName_2D.AccessibleName = null;
            resources.ApplyResources(this.lblPrmXName_2D, "lblPrmXName_2D");
            this.lblPrmXName_2D.Font = null;
            this.lblPrmXName_2D.Name = "lblPrmXName_2D";
            // 
            // lblXOrientation_2D
            // 
            this.lblXOrientation_2D.AccessibleDescription = null;
            this.lblXOrientation_2D.AccessibleName = null;
            resources.ApplyResources(this.lblXOrientation_2D, "lblXOrientation_2D");
            this.lblXOrientation_2D.Font = null;
            this.lblXOrientation_2D.Name = "lblXOrientation_2D";
            this.lblXOrientation_2D.Click += new System.EventHandler(this.label28_Click);
            // 
            // lblYOrientation_2D
            // 
            this.lblYOrientation_2D.AccessibleDescription = null;
            this.lblYOrientation_2D.AccessibleName = null;
            resources.ApplyResources(this.lblYOrientation_2D, "lblYOrientation_2D");
            this.lblYOrientation_2D.Font = null;
            this.lblYOrientation_2D.Name = "lblYOrientation_2D";
            // 
            // lblPrmYName_2D
            // 
            this.lblPrmYName_2D.AccessibleDescription = null;
            this.lblPrmYName_2D.AccessibleName = null;
            resources.ApplyResources(this.lblPrmYName_2D, "lblPrmYName_2D");
            this.lblPrmYName_2D.Font = null;
            this.lblPrmYName_2D.Name = "lblPrmYName_2D";
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.rdbOutputDea_2D);
            this.groupBox3.Controls.Add(this.rdbInputDea_2D);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rdbOutputDea_2D
            // 
            this.rdbOutputDea_2D.AccessibleDescription = null;
            this.rdbOutputDea_2D.AccessibleName = null;
            resources.ApplyResources(this.rdbOutputDea_2D, "rdbOutputDea_2D");
            this.rdbOutputDea_2D.BackgroundImage = null;
            this.rdbOutputDea_2D.Checked = true;
            this.rdbOutputDea_2D.Font = null;
            this.rdbOutputDea_2D.Name = "rdbOutputDea_2D";
            this.rdbOutputDea_2D.TabStop = true;
            this.rdbOutputDea_2D.UseVisualStyleBackColor = true;
            // 
            // rdbInputDea_2D
            // 
            this.rdbInputDea_2D.AccessibleDescription = null;
            this.rdbInputDea_2D.AccessibleName = null;
            resources.ApplyResources(this.rdbInputDea_2D, "rdbInputDea_2D");
            this.rdbInputDea_2D.BackgroundImage = null;
            this.rdbInputDea_2D.Font = null;
            this.rdbInputDea_2D.Name = "rdbInputDea_2D";
            this.rdbInputDea_2D.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AccessibleDescription = null;
            this.label23.AccessibleName = null;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Font = null;
            this.label11.Name = "label11";
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Font = null;
            this.label12.Name = "label12";
            // 
            // lblCountPrm_2D
            // 
            this.lblCountPrm_2D.AccessibleDescription = null;
            this.lblCountPrm_2D.AccessibleName = null;
            resources.ApplyResources(this.lblCountPrm_2D, "lblCountPrm_2D");
            this.lblCountPrm_2D.Font = null;
            this.lblCountPrm_2D.Name = "lblCountPrm_2D";
            // 
            // lblCountObj_2D
            // 
            this.lblCountObj_2D.AccessibleDescription = null;
            this.lblCountObj_2D.AccessibleName = null;
            resources.ApplyResources(this.lblCountObj_2D, "lblCountObj_2D");
            this.lblCountObj_2D.Font = null;
            this.lblCountObj_2D.Name = "lblCountObj_2D";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.label10.Name = "label10";
            // 
            // tab3D_1out_2in
            // 
            this.tab3D_1out_2in.AccessibleDescription = null;
            this.tab3D_1out_2in.AccessibleName = null;
            resources.ApplyResources(this.tab3D_1out_2in, "tab3D_1out_2in");
            this.tab3D_1out_2in.BackgroundImage = null;
            this.tab3D_1out_2in.Controls.Add(this.groupBox5);
            this.tab3D_1out_2in.Controls.Add(this.label3);
            this.tab3D_1out_2in.Controls.Add(this.lblZOrientation_3D_1out);
            this.tab3D_1out_2in.Controls.Add(this.lblXOrientation_3D_1out);
            this.tab3D_1out_2in.Controls.Add(this.lblYOrientation_3D_1out);
            this.tab3D_1out_2in.Controls.Add(this.lblPrmYName_3D_1out);
            this.tab3D_1out_2in.Controls.Add(this.label22);
            this.tab3D_1out_2in.Controls.Add(this.groupBox1);
            this.tab3D_1out_2in.Controls.Add(this.cmbZ_3D_1out);
            this.tab3D_1out_2in.Controls.Add(this.label15);
            this.tab3D_1out_2in.Controls.Add(this.label14);
            this.tab3D_1out_2in.Controls.Add(this.cmbX_3D_1out);
            this.tab3D_1out_2in.Controls.Add(this.label13);
            this.tab3D_1out_2in.Controls.Add(this.lblCountPrm_3D_1out);
            this.tab3D_1out_2in.Controls.Add(this.lblCountObj_3D_1out);
            this.tab3D_1out_2in.Controls.Add(this.label5);
            this.tab3D_1out_2in.Controls.Add(this.label6);
            this.tab3D_1out_2in.Font = null;
            this.tab3D_1out_2in.Name = "tab3D_1out_2in";
            this.tab3D_1out_2in.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleDescription = null;
            this.groupBox5.AccessibleName = null;
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.BackgroundImage = null;
            this.groupBox5.Controls.Add(this.radioButton9);
            this.groupBox5.Controls.Add(this.radioButton10);
            this.groupBox5.Controls.Add(this.radioButton11);
            this.groupBox5.Font = null;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // radioButton9
            // 
            this.radioButton9.AccessibleDescription = null;
            this.radioButton9.AccessibleName = null;
            resources.ApplyResources(this.radioButton9, "radioButton9");
            this.radioButton9.BackgroundImage = null;
            this.radioButton9.Font = null;
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.TabStop = true;
            this.radioButton9.UseVisualStyleBackColor = true;
            // 
            // radioButton10
            // 
            this.radioButton10.AccessibleDescription = null;
            this.radioButton10.AccessibleName = null;
            resources.ApplyResources(this.radioButton10, "radioButton10");
            this.radioButton10.BackgroundImage = null;
            this.radioButton10.Font = null;
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.TabStop = true;
            this.radioButton10.UseVisualStyleBackColor = true;
            // 
            // radioButton11
            // 
            this.radioButton11.AccessibleDescription = null;
            this.radioButton11.AccessibleName = null;
            resources.ApplyResources(this.radioButton11, "radioButton11");
            this.radioButton11.BackgroundImage = null;
            this.radioButton11.Font = null;
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.TabStop = true;
            this.radioButton11.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // lblZOrientation_3D_1out
            // 
            this.lblZOrientation_3D_1out.AccessibleDescription = null;
            this.lblZOrientation_3D_1out.AccessibleName = null;
            resources.ApplyResources(this.lblZOrientation_3D_1out, "lblZOrientation_3D_1out");
            this.lblZOrientation_3D_1out.Font = null;
            this.lblZOrientation_3D_1out.Name = "lblZOrientation_3D_1out";
            // 
            // lblXOrientation_3D_1out
            // 
            this.lblXOrientation_3D_1out.AccessibleDescription = null;
            this.lblXOrientation_3D_1out.AccessibleName = null;
            resources.ApplyResources(this.lblXOrientation_3D_1out, "lblXOrientation_3D_1out");
            this.lblXOrientation_3D_1out.Font = null;
            this.lblXOrientation_3D_1out.Name = "lblXOrientation_3D_1out";
            // 
            // lblYOrientation_3D_1out
            // 
            this.lblYOrientation_3D_1out.AccessibleDescription = null;
            this.lblYOrientation_3D_1out.AccessibleName = null;
            resources.ApplyResources(this.lblYOrientation_3D_1out, "lblYOrientation_3D_1out");
            this.lblYOrientation_3D_1out.Font = null;
            this.lblYOrientation_3D_1out.Name = "lblYOrientation_3D_1out";
            // 
            // lblPrmYName_3D_1out
            // 
            this.lblPrmYName_3D_1out.AccessibleDescription = null;
            this.lblPrmYName_3D_1out.AccessibleName = null;
            resources.ApplyResources(this.lblPrmYName_3D_1out, "lblPrmYName_3D_1out");
            this.lblPrmYName_3D_1out.Font = null;
            this.lblPrmYName_3D_1out.Name = "lblPrmYName_3D_1out";
            // 
            // label22
            // 
            this.label22.AccessibleDescription = null;
            this.label22.AccessibleName = null;
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.rdbOutputDea_3D_1out);
            this.groupBox1.Controls.Add(this.rdbInputDea_3D_1out);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rdbOutputDea_3D_1out
            // 
            this.rdbOutputDea_3D_1out.AccessibleDescription = null;
            this.rdbOutputDea_3D_1out.AccessibleName = null;
            resources.ApplyResources(this.rdbOutputDea_3D_1out, "rdbOutputDea_3D_1out");
            this.rdbOutputDea_3D_1out.BackgroundImage = null;
            this.rdbOutputDea_3D_1out.Checked = true;
            this.rdbOutputDea_3D_1out.Font = null;
            this.rdbOutputDea_3D_1out.Name = "rdbOutputDea_3D_1out";
            this.rdbOutputDea_3D_1out.TabStop = true;
            this.rdbOutputDea_3D_1out.UseVisualStyleBackColor = true;
            // 
            // rdbInputDea_3D_1out
            // 
            this.rdbInputDea_3D_1out.AccessibleDescription = null;
            this.rdbInputDea_3D_1out.AccessibleName = null;
            resources.ApplyResources(this.rdbInputDea_3D_1out, "rdbInputDea_3D_1out");
            this.rdbInputDea_3D_1out.BackgroundImage = null;
            this.rdbInputDea_3D_1out.Font = null;
            this.rdbInputDea_3D_1out.Name = "rdbInputDea_3D_1out";
            this.rdbInputDea_3D_1out.UseVisualStyleBackColor = true;
            // 
            // cmbZ_3D_1out
            // 
            this.cmbZ_3D_1out.AccessibleDescription = null;
            this.cmbZ_3D_1out.AccessibleName = null;
            resources.ApplyResources(this.cmbZ_3D_1out, "cmbZ_3D_1out");
            this.cmbZ_3D_1out.BackgroundImage = null;
            this.cmbZ_3D_1out.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZ_3D_1out.Font = null;
            this.cmbZ_3D_1out.FormattingEnabled = true;
            this.cmbZ_3D_1out.Name = "cmbZ_3D_1out";
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Font = null;
            this.label15.Name = "label15";
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Font = null;
            this.label14.Name = "label14";
            // 
            // cmbX_3D_1out
            // 
            this.cmbX_3D_1out.AccessibleDescription = null;
            this.cmbX_3D_1out.AccessibleName = null;
            resources.ApplyResources(this.cmbX_3D_1out, "cmbX_3D_1out");
            this.cmbX_3D_1out.BackgroundImage = null;
            this.cmbX_3D_1out.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbX_3D_1out.Font = null;
            this.cmbX_3D_1out.FormattingEnabled = true;
            this.cmbX_3D_1out.Name = "cmbX_3D_1out";
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Font = null;
            this.label13.Name = "label13";
            // 
            // lblCountPrm_3D_1out
            // 
            this.lblCountPrm_3D_1out.AccessibleDescription = null;
            this.lblCountPrm_3D_1out.AccessibleName = null;
            resources.ApplyResources(this.lblCountPrm_3D_1out, "lblCountPrm_3D_1out");
            this.lblCountPrm_3D_1out.Font = null;
            this.lblCountPrm_3D_1out.Name = "lblCountPrm_3D_1out";
            // 
            // lblCountObj_3D_1out
            // 
            this.lblCountObj_3D_1out.AccessibleDescription = null;
            this.lblCountObj_3D_1out.AccessibleName = null;
            resources.ApplyResources(this.lblCountObj_3D_1out, "lblCountObj_3D_1out");
            this.lblCountObj_3D_1out.Font = null;
            this.lblCountObj_3D_1out.Name = "lblCountObj_3D_1out";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // tab3DManyParams
            // 
            this.tab3DManyParams.AccessibleDescription = null;
            this.tab3DManyParams.AccessibleName = null;
            resources.ApplyResources(this.tab3DManyParams, "tab3DManyParams");
            this.tab3DManyParams.BackgroundImage = null;
            this.tab3DManyParams.Controls.Add(this.groupBox4);
            this.tab3DManyParams.Controls.Add(this.lblChoose3DPrm);
            this.tab3DManyParams.Controls.Add(this.lblZOrientation_3D_manyParams);
            this.tab3DManyParams.Controls.Add(this.lblXOrientation_3D_manyParams);
            this.tab3DManyParams.Controls.Add(this.lblYOrientation_3D_manyParams);
            this.tab3DManyParams.Controls.Add(this.label21);
            this.tab3DManyParams.Controls.Add(this.cmbY_3D_manyParams);
            this.tab3DManyParams.Controls.Add(this.groupBox2);
            this.tab3DManyParams.Controls.Add(this.cmbZ_3D_manyParams);
            this.tab3DManyParams.Controls.Add(this.label1);
            this.tab3DManyParams.Controls.Add(this.label2);
            this.tab3DManyParams.Controls.Add(this.cmbX_3D_manyParams);
            this.tab3DManyParams.Controls.Add(this.label16);
            this.tab3DManyParams.Controls.Add(this.lblCountPrm_3D_manyParams);
            this.tab3DManyParams.Controls.Add(this.lblCountObj_3D_manyParams);
            this.tab3DManyParams.Controls.Add(this.label19);
            this.tab3DManyParams.Controls.Add(this.label20);
            this.tab3DManyParams.Font = null;
            this.tab3DManyParams.Name = "tab3DManyParams";
            this.tab3DManyParams.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleDescription = null;
            this.groupBox4.AccessibleName = null;
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackgroundImage = null;
            this.groupBox4.Controls.Add(this.radioButton1);
            this.groupBox4.Controls.Add(this.radioButton2);
            this.groupBox4.Controls.Add(this.radioButton5);
            this.groupBox4.Font = null;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AccessibleDescription = null;
            this.radioButton1.AccessibleName = null;
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.BackgroundImage = null;
            this.radioButton1.Font = null;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AccessibleDescription = null;
            this.radioButton2.AccessibleName = null;
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.BackgroundImage = null;
            this.radioButton2.Font = null;
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.AccessibleDescription = null;
            this.radioButton5.AccessibleName = null;
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.BackgroundImage = null;
            this.radioButton5.Font = null;
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.TabStop = true;
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // lblChoose3DPrm
            // 
            this.lblChoose3DPrm.AccessibleDescription = null;
            this.lblChoose3DPrm.AccessibleName = null;
            resources.ApplyResources(this.lblChoose3DPrm, "lblChoose3DPrm");
            this.lblChoose3DPrm.Font = null;
            this.lblChoose3DPrm.Name = "lblChoose3DPrm";
            // 
            // lblZOrientation_3D_manyParams
            // 
            this.lblZOrientation_3D_manyParams.AccessibleDescription = null;
            this.lblZOrientation_3D_manyParams.AccessibleName = null;
            resources.ApplyResources(this.lblZOrientation_3D_manyParams, "lblZOrientation_3D_manyParams");
            this.lblZOrientation_3D_manyParams.Font = null;
            this.lblZOrientation_3D_manyParams.Name = "lblZOrientation_3D_manyParams";
            // 
            // lblXOrientation_3D_manyParams
            // 
            this.lblXOrientation_3D_manyParams.AccessibleDescription = null;
            this.lblXOrientation_3D_manyParams.AccessibleName = null;
            resources.ApplyResources(this.lblXOrientation_3D_manyParams, "lblXOrientation_3D_manyParams");
            this.lblXOrientation_3D_manyParams.Font = null;
            this.lblXOrientation_3D_manyParams.Name = "lblXOrientation_3D_manyParams";
            // 
            // lblYOrientation_3D_manyParams
            // 
            this.lblYOrientation_3D_manyParams.AccessibleDescription = null;
            this.lblYOrientation_3D_manyParams.AccessibleName = null;
            resources.ApplyResources(this.lblYOrientation_3D_manyParams, "lblYOrientation_3D_manyParams");
            this.lblYOrientation_3D_manyParams.Font = null;
            this.lblYOrientation_3D_manyParams.Name = "lblYOrientation_3D_manyParams";
            // 
            // label21
            // 
            this.label21.AccessibleDescription = null;
            this.label21.AccessibleName = null;
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // cmbY_3D_manyParams
            // 
            this.cmbY_3D_manyParams.AccessibleDescription = null;
            this.cmbY_3D_manyParams.AccessibleName = null;
            resources.ApplyResources(this.cmbY_3D_manyParams, "cmbY_3D_manyParams");
            this.cmbY_3D_manyParams.BackgroundImage = null;
            this.cmbY_3D_manyParams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbY_3D_manyParams.Font = null;
            this.cmbY_3D_manyParams.FormattingEnabled = true;
            this.cmbY_3D_manyParams.Name = "cmbY_3D_manyParams";
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.rdbOutputDea_3D_manyParams);
            this.groupBox2.Controls.Add(this.rdbInputDea_3D_manyParams);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rdbOutputDea_3D_manyParams
            // 
            this.rdbOutputDea_3D_manyParams.AccessibleDescription = null;
            this.rdbOutputDea_3D_manyParams.AccessibleName = null;
            resources.ApplyResources(this.rdbOutputDea_3D_manyParams, "rdbOutputDea_3D_manyParams");
            this.rdbOutputDea_3D_manyParams.BackgroundImage = null;
            this.rdbOutputDea_3D_manyParams.Checked = true;
            this.rdbOutputDea_3D_manyParams.Font = null;
            this.rdbOutputDea_3D_manyParams.Name = "rdbOutputDea_3D_manyParams";
            this.rdbOutputDea_3D_manyParams.TabStop = true;
            this.rdbOutputDea_3D_manyParams.UseVisualStyleBackColor = true;
            // 
            // rdbInputDea_3D_manyParams
            // 
            this.rdbInputDea_3D_manyParams.AccessibleDescription = null;
            this.rdbInputDea_3D_manyParams.AccessibleName = null;
            resources.ApplyResources(this.rdbInputDea_3D_manyParams, "rdbInputDea_3D_manyParams");
            this.rdbInputDea_3D_manyParams.BackgroundImage = null;
            this.rdbInputDea_3D_manyParams.Font = null;
            this.rdbInputDea_3D_manyParams.Name = "rdbInputDea_3D_manyParams";
            this.rdbInputDea_3D_manyParams.UseVisualStyleBackColor = true;
            this.rdbInputDea_3D_manyParams.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // cmbZ_3D_manyParams
            // 
            this.cmbZ_3D_manyParams.AccessibleDescription = null;
            this.cmbZ_3D_manyParams.AccessibleName = null;
            resources.ApplyResources(this.cmbZ_3D_manyParams, "cmbZ_3D_manyParams");
            this.cmbZ_3D_manyParams.BackgroundImage = null;
            this.cmbZ_3D_manyParams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZ_3D_manyParams.Font = null;
            this.cmbZ_3D_manyParams.FormattingEnabled = true;
            this.cmbZ_3D_manyParams.Name = "cmbZ_3D_manyParams";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // cmbX_3D_manyParams
            // 
            this.cmbX_3D_manyParams.AccessibleDescription = null;
            this.cmbX_3D_manyParams.AccessibleName = null;
            resources.ApplyResources(this.cmbX_3D_manyParams, "cmbX_3D_manyParams");
            this.cmbX_3D_manyParams.BackgroundImage = null;
            this.cmbX_3D_manyParams.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbX_3D_manyParams.Font = null;
            this.cmbX_3D_manyParams.FormattingEnabled = true;
            this.cmbX_3D_manyParams.Name = "cmbX_3D_manyParams";
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Font = null;
            this.label16.Name = "label16";
            // 
            // lblCountPrm_3D_manyParams
            // 
            this.lblCountPrm_3D_manyParams.AccessibleDescription = null;
            this.lblCountPrm_3D_manyParams.AccessibleName = null;
            resources.ApplyResources(this.lblCountPrm_3D_manyParams, "lblCountPrm_3D_manyParams");
            this.lblCountPrm_3D_manyParams.Font = null;
            this.lblCountPrm_3D_manyParams.Name = "lblCountPrm_3D_manyParams";
            // 
            // lblCountObj_3D_manyParams
            // 
            this.lblCountObj_3D_manyParams.AccessibleDescription = null;
            this.lblCountObj_3D_manyParams.AccessibleName = null;
            resources.ApplyResources(this.lblCountObj_3D_manyParams, "lblCountObj_3D_manyParams");
            this.lblCountObj_3D_manyParams.Font = null;
            this.lblCountObj_3D_manyParams.Name = "lblCountObj_3D_manyParams";
            // 
            // label19
            // 
            this.label19.AccessibleDescription = null;
            this.label19.AccessibleName = null;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Font = null;
            this.label19.Name = "label19";
            // 
            // label20
            // 
            this.label20.AccessibleDescription = null;
            this.label20.AccessibleName = null;
            resources.ApplyResources(this.label20, "label20");
            this.label20.Font = null;
            this.label20.Name = "label20";
            // 
            // cmdCancel
            // 
            this.cmdCancel.AccessibleDescription = null;
            this.cmdCancel.AccessibleName = null;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.cmdCancel.BackgroundImage = null;
            this.cmdCancel.Font = null;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.AccessibleDescription = null;
            this.cmdOK.AccessibleName = null;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.cmdOK.BackgroundImage = null;
            this.cmdOK.Font = null;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // radioButton3
            // 
            this.radioButton3.AccessibleDescription = null;
            this.radioButton3.AccessibleName = null;
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.BackgroundImage = null;
            this.radioButton3.Checked = true;
            this.radioButton3.Font = null;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AccessibleDescription = null;
            this.radioButton4.AccessibleName = null;
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.BackgroundImage = null;
            this.radioButton4.Font = null;
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // saveDlg
            // 
            resources.ApplyResources(this.saveDlg, "saveDlg");
            // 
            // radioButton6
            // 
            this.radioButton6.AccessibleDescription = null;
            this.radioButton6.AccessibleName = null;
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.BackgroundImage = null;
            this.radioButton6.Font = null;
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.TabStop = true;
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // radioButton7
            // 
            this.radioButton7.AccessibleDescription = null;
            this.radioButton7.AccessibleName = null;
            resources.ApplyResources(this.radioButton7, "radioButton7");
            this.radioButton7.BackgroundImage = null;
            this.radioButton7.Font = null;
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.TabStop = true;
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // radioButton8
            // 
            this.radioButton8.AccessibleDescription = null;
            this.radioButton8.AccessibleName = null;
            resources.ApplyResources(this.radioButton8, "radioButton8");
            this.radioButton8.BackgroundImage = null;
            this.radioButton8.Font = null;
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.TabStop = true;
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // frmRunDea
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.tabControl1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmRunDea";
            this.tabControl1.ResumeLayout(false);
            this.tab2D.ResumeLayout(false);
            this.tab2D.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tab3D_1out_2in.ResumeLayout(false);
            this.tab3D_1out_2in.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tab3DManyParams.ResumeLayout(false);
            this.tab3DManyParams.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Private fields
		/// <summary>
		/// Copied from the controller by FillForm, so it reflects the counts at the time the dialog
		/// opened.
		/// </summary>
		private int CountPrm;
		private int CountOutPrm;
		/// <summary>
		/// Filled only on the three-parameter, one-output path. Each entry is {index in the X/Z
		/// combo lists, parameter index in the controller}, with -1 in the first slot for the
		/// output parameter. Example: parameter 0 input, 1 output, 2 input gives {0,0}, {-1,1},
		/// {1,2}.
		/// </summary>
		private List<int[]> _pairsNamePrmInxSelectAxis = 
			new List<int[]>();
		private DeaCalcForLect _ctrl;
		/// <summary>
		/// These hold controller parameter indices that are passed to Run; FillForm sets them in
		/// part and the validate methods finish the job.
		/// </summary>
		private int _iX;
		private int _iY;
		private int _iZ;
		/// <summary>
		/// Written only by the validate methods, and read by BuildFileName and Run.
		/// </summary>
		private DeaInputOrOutput _InOut;
		#endregion

		#region Private methods
		private void FillForm()
		{
			CountPrm = _ctrl.CountPrm;
			CountOutPrm = _ctrl.CountOutPrm();

			if ( CountPrm == 2 ) // tab 2D
			{
				for ( int i = 0; i < CountPrm; i++ )
				{
					if ( _ctrl[i].IsOut )
						_iY = i;
					else _iX = i;
				}
				// Disabling the other tabs keeps the user on this one, which matters because
				// cmdOK_Click chooses its validation by SelectedTab.
				tabControl1.SelectedTab = tab2D;
				tab3D_1out_2in.Enabled = false;
				tab3DManyParams.Enabled = false;

				lblCountObj_2D.Text = _ctrl.CountObj.ToString();
				lblCountPrm_2D.Text = CountPrm.ToString();

				// The labels on the unused tabs are blanked so that no designer placeholder text
				// shows through.
				lblCountObj_3D_1out.Text = "";
				lblCountPrm_3D_1out.Text = "";
				
				lblCountObj_3D_manyParams.Text = "";
				lblCountPrm_3D_manyParams.Text = "";

				lblPrmYName_2D.Text = _ctrl[_iY].Name;
				lblPrmXName_2D.Text = _ctrl[_iX].Name;

				// The axis captions come from the application's resource strings, so the text is
				// localised.
				string strY = Program.AppCtrl.ResString("cr_0110_");
                string strX = Program.AppCtrl.ResString("cr_0120_");
				lblYOrientation_2D.Text = strY;
				lblXOrientation_2D.Text = strX;

				lblPrmYName_3D_1out.Text = "";
				lblYOrientation_3D_1out.Text = "";
				lblXOrientation_3D_1out.Text = "";
				lblZOrientation_3D_1out.Text = "";

				lblYOrientation_3D_manyParams.Text = "";
				lblXOrientation_3D_manyParams.Text = "";
				lblZOrientation_3D_manyParams.Text = "";

				return;
			}
			
			// With exactly one output, it always goes on Y. The two inputs are added to both the X
			// and the Z combo in parameter order, so each combo index matches the first slot of
			// the pair list.
			if ( CountPrm == 3 && CountOutPrm == 1 ) // tab 3D_1out
			{
				int indPrmPair = 0;
				for ( int i = 0; i < CountPrm; i++ )
				{
					if ( _ctrl[i].IsOut )
					{
						_iY = i;
						int[] pairPrm = new int[2];
						// A -1 can never equal a SelectedIndex that has passed the check in
						// Validate3D, so the output parameter cannot be chosen for X or Z.
						pairPrm[0] = -1;
						pairPrm[1] = i;
						_pairsNamePrmInxSelectAxis.Add( pairPrm );
					}
					else
					{
						cmbX_3D_1out.Items.Add ( _ctrl[i].Name );
						cmbZ_3D_1out.Items.Add ( _ctrl[i].Name );
						int[] pairPrm = new int[2];
						pairPrm[0] = indPrmPair;
						pairPrm[1] = i;
						_pairsNamePrmInxSelectAxis.Add( pairPrm );
						indPrmPair += 1;
					}
				}
				tabControl1.SelectedTab = tab3D_1out_2in;
				tab2D.Enabled = false;
				tab3DManyParams.Enabled = false;

				lblCountObj_2D.Text = "";
				lblCountPrm_2D.Text = "";

				lblCountObj_3D_1out.Text = _ctrl.CountObj.ToString();
				lblCountPrm_3D_1out.Text = CountPrm.ToString();
				
				lblCountObj_3D_manyParams.Text = "";
				lblCountPrm_3D_manyParams.Text = "";

				lblPrmYName_2D.Text = "";
				lblPrmXName_2D.Text = "";

				lblYOrientation_2D.Text = "";
				lblXOrientation_2D.Text = "";

				lblPrmYName_3D_1out.Text = _ctrl[_iY].Name;

				string strY = Program.AppCtrl.ResString("cr_0130_");
                string strX = Program.AppCtrl.ResString("cr_0140_");
				string strZ = Program.AppCtrl.ResString("cr_0150_");
				lblYOrientation_3D_1out.Text = strY;
				lblXOrientation_3D_1out.Text = strX;
				lblZOrientation_3D_1out.Text = strZ;

				lblYOrientation_3D_manyParams.Text = "";
				lblXOrientation_3D_manyParams.Text = "";
				lblZOrientation_3D_manyParams.Text = "";

				return;
			}
			// This covers every other case, for example four or more parameters, or three
			// parameters whose output count is not one. Every parameter goes into all three combos
			// in order, so a combo index equals the parameter index.
			for ( int i = 0; i < CountPrm; i++ )
			{
				cmbX_3D_manyParams.Items.Add( _ctrl[i].Name );
				cmbY_3D_manyParams.Items.Add ( _ctrl[i].Name );
				cmbZ_3D_manyParams.Items.Add ( _ctrl[i].Name );
			}
			tabControl1.SelectedTab = tab3DManyParams;
			tab2D.Enabled = false;
			tab3D_1out_2in.Enabled = false;

			lblCountObj_2D.Text = "";
			lblCountPrm_2D.Text = "";

			lblCountObj_3D_1out.Text = "";
			lblCountPrm_3D_1out.Text = "";
				
			lblCountObj_3D_manyParams.Text = _ctrl.CountObj.ToString();
			lblCountPrm_3D_manyParams.Text = _ctrl.CountPrm.ToString();

			lblPrmYName_2D.Text = "";
			lblPrmXName_2D.Text = "";

			lblYOrientation_2D.Text = "";
			lblXOrientation_2D.Text = "";

			lblPrmYName_3D_1out.Text = "";

			lblYOrientation_3D_1out.Text = "";
			lblXOrientation_3D_1out.Text = "";
			lblZOrientation_3D_1out.Text = "";

			string strYMany = Program.AppCtrl.ResString("cr_0160_");
			string strXMany = Program.AppCtrl.ResString("cr_0170_");
			string strZMany = Program.AppCtrl.ResString("cr_0180_");
			lblYOrientation_3D_manyParams.Text = strYMany;
			lblXOrientation_3D_manyParams.Text = strXMany;
			lblZOrientation_3D_manyParams.Text = strZMany;
		}

		/// <summary>
		/// The name is built from the object count, the parameter count, the input and output
		/// counts, and the task type. Example: 12 objects, 3 parameters, 1 output, output task
		/// gives "Tutor3D_12dmu_3prm_2in_1out_outputTask". The input count is the total minus the
		/// outputs.
		/// </summary>
		private string BuildFileName()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "Tutor3D_" );
			sb.Append( _ctrl.CountObj );
			sb.Append( "dmu_" );
			int countPrm = _ctrl.CountPrm;
			int countOutPrm = _ctrl.CountOutPrm();
			int countInPrm = countPrm - countOutPrm;
			sb.Append( countPrm );
			sb.Append( "prm_" );
			 sb.Append( countInPrm );
			sb.Append( "in_" );
			sb.Append( countOutPrm );
			sb.Append( "out_" );
			// _InOut must already be set by a validate method, otherwise the name reflects
			// whatever value the field held before.
			if ( _InOut == DeaInputOrOutput.Input ) 
				sb.Append( "inputTask" );
			else sb.Append( "outputTask" );
			return sb.ToString();
		}

		/// <summary>
		/// Returns true only when the user confirms the dialog. The dialog starts in the user's
		/// documents folder, with the name from BuildFileName already filled in.
		/// </summary>
		private bool OpenDlgSave ()
		{
            string strFileTypeName = Program.AppCtrl.ResString("cr_0010_");
			string strFilter = strFileTypeName + " WelroFen - Malmquist Index Software v2.3|*.xml";
            string strTitle = Program.AppCtrl.ResString("cr_0020_");
			saveDlg.Title = strTitle;
			saveDlg.Filter = strFilter;
			saveDlg.FilterIndex = 0;
			saveDlg.DefaultExt = "xml";
			saveDlg.InitialDirectory = Program.AppCtrl.UserDocument();
			string fileName = BuildFileName();
			saveDlg.FileName = fileName;
			DialogResult dlgRes = saveDlg.ShowDialog();
			if ( dlgRes == DialogResult.OK )
			{
				// Run writes the reports into this folder, so it is set only when the user confirms the dialog.
				_ctrl.DbPath = System.IO.Path.GetDirectoryName(saveDlg.FileName);
				return true;
			}
			return false;
		}
		#endregion

		#region Events
		/// <summary>
		/// The warnings below only inform the user and never stop the run. The run is stopped only
		/// by a failed tab validation or a cancelled save dialog.
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			// nul-row befor optimization
			if ( _ctrl.ReplaceNul() )
			{
                string strWarn01 = Program.AppCtrl.ResString("cr_0190_");
                string strWarn02 = Program.AppCtrl.ResString("cr_0200_");
				Program.AppCtrl.warnUserMsg( 
					strWarn01 + "\n" + strWarn02 );
			}

            // notification with to few count objects for DEA-task solution
            int countObj = _ctrl.CountObj;
            int countPrm = _ctrl.CountPrm;
            // Objects per parameter, worked out in floating point. Example: 12 objects and 3
            // parameters give 4, which triggers the warning; 15 and 3 give exactly 5, which does
            // not.
            double relNoPrm = (double)countObj / (double)countPrm;
			if ( relNoPrm < 5 )
			{
                string str01 = Program.AppCtrl.ResString("cr_0210_");
                string str02 = Program.AppCtrl.ResString("cr_0220_");
                string str03 = Program.AppCtrl.ResString("cr_0225_");
				Program.AppCtrl.warnUserMsg(
					str01 + "\n" + str02 + "\n" + str03 );
			}

            // notification with equivalents names objects for DEA-task
            bool fEqv = _ctrl.ExistEqvNamesObj();
            // Duplicate object names are reported here but still allowed through.
            if (fEqv == true)
            {
                string str01 = Program.AppCtrl.ResString("cr_0230_");
                string str02 = Program.AppCtrl.ResString("cr_0240_");
                string str03 = Program.AppCtrl.ResString("cr_0250_");
                Program.AppCtrl.warnUserMsg(
                    str01 + "\n" + str02 + "\n" + str03);
            }
            

			// Anything that is not the 2D or the three-parameter, one-output tab falls through to
			// the many-parameter validation.
			bool fValidTab;
			if ( tabControl1.SelectedTab == tab2D )
			{
				fValidTab = Validate2D();
			}
			else if ( tabControl1.SelectedTab == tab3D_1out_2in )
				fValidTab = Validate3D();
			else fValidTab = Validate3DMulti();
			if ( fValidTab == true )
			{
				if ( OpenDlgSave() == true )
				{
                    // Run executes on the UI thread, so DoEvents lets the wait cursor paint before
                    // the call blocks the message loop.
                    this.Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    try
                    {
                        DateTime dtBegin = DateTime.Now;
                        _ctrl.Run( _iX, _iY, _iZ, _InOut );
                        DateTime dtEnd = DateTime.Now;
                        // Only the hour, minute and second components of the elapsed TimeSpan are
                        // shown; whole days are not part of the message.
                        int hours = (dtEnd - dtBegin).Hours;
                        int minutes = (dtEnd - dtBegin).Minutes;
                        int seconds = (dtEnd - dtBegin).Seconds;
                        string str01 = Program.AppCtrl.ResString("cr_0030_");
                        string str02 = Program.AppCtrl.ResString("cr_0042_");
                        string str03 = Program.AppCtrl.ResString("cr_0043_");
                        string str04 = Program.AppCtrl.ResString("cr_0044_");
                        string str05 = Program.AppCtrl.ResString("cr_0045_");
                        Program.AppCtrl.infoUser(
                            str01 + "\n" + str02 + ": " +
                            hours.ToString() + " " + str03 + " " +
                            minutes.ToString() + " " + str04 + " " +
                            seconds.ToString() + " " + str05);

                        string strR = Program.AppCtrl.ResString("cr_0050_");
                        Program.AppCtrl.infoUser(strR);
                        // DialogResult is set to OK and the form closed only after Run returns
                        // normally. If Run throws, the user gets the exception message, the dialog
                        // stays open for another try, and the finally block puts the cursor back.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    catch (Exception exc)
                    {
                        Program.AppCtrl.errUser(exc.Message);
                    }
                    finally { this.Cursor = Cursors.Default; }
                    
				}
			}
		}
	
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			// Cancel changes nothing on the controller, because DbPath is written only inside
			// OpenDlgSave.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Nothing can fail here, since FillForm already fixed _iX and _iY from the IsOut flags.
		/// This tab has no third axis, so _iZ is set to -1 and only the input/output choice is
		/// read.
		/// </summary>
		private bool Validate2D ()
		{
			_iZ = -1;
			if ( rdbInputDea_2D.Checked == true ) _InOut = DeaInputOrOutput.Input;
			else _InOut = DeaInputOrOutput.Output;
			return true;
		}

		/// <summary>
		/// Both combos need a selection, and they must differ. Each SelectedIndex is then mapped
		/// back to a controller parameter index through the pair list; _iY was set in FillForm.
		/// Example: with pairs {0,0}, {-1,1}, {1,2}, choosing X=1 and Z=0 gives _iX=2 and _iZ=0.
		/// </summary>
		private bool Validate3D()
		{
            if (cmbX_3D_1out.SelectedIndex < 0 || cmbZ_3D_1out.SelectedIndex < 0)
            {
                string strErr = Program.AppCtrl.ResString("cr_0260_");
                Program.AppCtrl.warnUserMsg(strErr);
                return false;
            }
			if ( cmbX_3D_1out.SelectedIndex == cmbZ_3D_1out.SelectedIndex )
			{
                string str = Program.AppCtrl.ResString("cr_0270_");
				Program.AppCtrl.warnUserMsg( str );
				return false;
			}

			int iPrmX = cmbX_3D_1out.SelectedIndex;
			// The pair list is scanned in full, and the last entry whose first slot matches wins.
			// Only one entry can match, because combo indices are unique.
			for ( int i = 0; i < _pairsNamePrmInxSelectAxis.Count; i++ )
			{
				if ( _pairsNamePrmInxSelectAxis[i][0] == iPrmX )
					_iX = _pairsNamePrmInxSelectAxis[i][1];
			}
			int iPrmZ = cmbZ_3D_1out.SelectedIndex;
			for ( int i = 0; i < _pairsNamePrmInxSelectAxis.Count; i++ )
			{
				if ( _pairsNamePrmInxSelectAxis[i][0] == iPrmZ )
					_iZ = _pairsNamePrmInxSelectAxis[i][1];
			}
			if ( rdbInputDea_3D_1out.Checked == true ) _InOut = DeaInputOrOutput.Input;
			else _InOut = DeaInputOrOutput.Output;
			return true;
		}

		/// <summary>
		/// Here Y is chosen freely, input or output, and all three selections must be set and
		/// pairwise distinct. Combo order equals parameter order, so each SelectedIndex is stored
		/// directly as a parameter index.
		/// </summary>
		private bool Validate3DMulti()
		{
			if ( cmbX_3D_manyParams.SelectedIndex < 0 || 
                cmbY_3D_manyParams.SelectedIndex < 0 ||
				cmbZ_3D_manyParams.SelectedIndex < 0 )
			{
                string str = Program.AppCtrl.ResString("cr_0280_");
				Program.AppCtrl.warnUserMsg( str );
				return false;
			}

			// Checking the three pairs X–Y, Z–Y and X–Z covers every possible duplicate among
			// three values.
			if ( cmbX_3D_manyParams.SelectedIndex == cmbY_3D_manyParams.SelectedIndex ||
				cmbZ_3D_manyParams.SelectedIndex == cmbY_3D_manyParams.SelectedIndex ||
				cmbX_3D_manyParams.SelectedIndex == cmbZ_3D_manyParams.SelectedIndex )
			{
                string str = Program.AppCtrl.ResString("cr_0290_");
				Program.AppCtrl.warnUserMsg( str );
				return false;
			}

			_iX = cmbX_3D_manyParams.SelectedIndex;
			_iY = cmbY_3D_manyParams.SelectedIndex;
			_iZ = cmbZ_3D_manyParams.SelectedIndex;
			if ( rdbInputDea_3D_manyParams.Checked == true ) _InOut = DeaInputOrOutput.Input;
			else _InOut = DeaInputOrOutput.Output;
			return true;
		}

		#endregion
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void label28_Click(object sender, EventArgs e)
        {

        }
	}
}
