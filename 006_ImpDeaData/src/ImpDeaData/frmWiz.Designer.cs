namespace ImpDeaData
{
    partial class frmWiz
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWiz));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbStep1 = new System.Windows.Forms.TabPage();
            this.lbl1 = new System.Windows.Forms.Label();
            this.cmdTo2 = new System.Windows.Forms.Button();
            this.cmdHelp1 = new System.Windows.Forms.Button();
            this.cmdOpenCsv = new System.Windows.Forms.Button();
            this.txtFileCsv = new System.Windows.Forms.TextBox();
            this.tbStep2 = new System.Windows.Forms.TabPage();
            this.cmdBack1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdTo3 = new System.Windows.Forms.Button();
            this.cmdHelp2 = new System.Windows.Forms.Button();
            this.cmdOpenXML = new System.Windows.Forms.Button();
            this.txtXML = new System.Windows.Forms.TextBox();
            this.tbStep3 = new System.Windows.Forms.TabPage();
            this.tbxErrors = new System.Windows.Forms.TextBox();
            this.lblCancel = new System.Windows.Forms.Label();
            this.cmdBack2 = new System.Windows.Forms.Button();
            this.cmdHelp3 = new System.Windows.Forms.Button();
            this.lblOK = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.ofdOpen = new System.Windows.Forms.OpenFileDialog();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1.SuspendLayout();
            this.tbStep1.SuspendLayout();
            this.tbStep2.SuspendLayout();
            this.tbStep3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tbStep1);
            this.tabControl1.Controls.Add(this.tbStep2);
            this.tabControl1.Controls.Add(this.tbStep3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tbStep1
            // 
            resources.ApplyResources(this.tbStep1, "tbStep1");
            this.tbStep1.Controls.Add(this.lbl1);
            this.tbStep1.Controls.Add(this.cmdTo2);
            this.tbStep1.Controls.Add(this.cmdHelp1);
            this.tbStep1.Controls.Add(this.cmdOpenCsv);
            this.tbStep1.Controls.Add(this.txtFileCsv);
            this.tbStep1.Name = "tbStep1";
            this.tbStep1.UseVisualStyleBackColor = true;
            // 
            // lbl1
            // 
            resources.ApplyResources(this.lbl1, "lbl1");
            this.lbl1.Name = "lbl1";
            // 
            // cmdTo2
            // 
            resources.ApplyResources(this.cmdTo2, "cmdTo2");
            this.cmdTo2.Image = global::ImpDeaData.Properties.Resources.arrow_right_64x64;
            this.cmdTo2.Name = "cmdTo2";
            this.cmdTo2.UseVisualStyleBackColor = true;
            this.cmdTo2.Click += new System.EventHandler(this.cmdTo2_Click);
            // 
            // cmdHelp1
            // 
            resources.ApplyResources(this.cmdHelp1, "cmdHelp1");
            this.cmdHelp1.Image = global::ImpDeaData.Properties.Resources.help_64x64;
            this.cmdHelp1.Name = "cmdHelp1";
            this.cmdHelp1.UseVisualStyleBackColor = true;
            this.cmdHelp1.Click += new System.EventHandler(this.cmdHelp1_Click);
            // 
            // cmdOpenCsv
            // 
            resources.ApplyResources(this.cmdOpenCsv, "cmdOpenCsv");
            this.cmdOpenCsv.Name = "cmdOpenCsv";
            this.cmdOpenCsv.UseVisualStyleBackColor = true;
            this.cmdOpenCsv.Click += new System.EventHandler(this.cmdOpenCsv_Click);
            // 
            // txtFileCsv
            // 
            resources.ApplyResources(this.txtFileCsv, "txtFileCsv");
            this.txtFileCsv.Name = "txtFileCsv";
            this.txtFileCsv.ReadOnly = true;
            // 
            // tbStep2
            // 
            resources.ApplyResources(this.tbStep2, "tbStep2");
            this.tbStep2.Controls.Add(this.cmdBack1);
            this.tbStep2.Controls.Add(this.label1);
            this.tbStep2.Controls.Add(this.cmdTo3);
            this.tbStep2.Controls.Add(this.cmdHelp2);
            this.tbStep2.Controls.Add(this.cmdOpenXML);
            this.tbStep2.Controls.Add(this.txtXML);
            this.tbStep2.Name = "tbStep2";
            this.tbStep2.UseVisualStyleBackColor = true;
            // 
            // cmdBack1
            // 
            resources.ApplyResources(this.cmdBack1, "cmdBack1");
            this.cmdBack1.Image = global::ImpDeaData.Properties.Resources.arrow_left_64x64;
            this.cmdBack1.Name = "cmdBack1";
            this.cmdBack1.UseVisualStyleBackColor = true;
            this.cmdBack1.Click += new System.EventHandler(this.cmdBack1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmdTo3
            // 
            resources.ApplyResources(this.cmdTo3, "cmdTo3");
            this.cmdTo3.Image = global::ImpDeaData.Properties.Resources.arrow_right_64x64;
            this.cmdTo3.Name = "cmdTo3";
            this.cmdTo3.UseVisualStyleBackColor = true;
            this.cmdTo3.Click += new System.EventHandler(this.cmdTo3_Click);
            // 
            // cmdHelp2
            // 
            resources.ApplyResources(this.cmdHelp2, "cmdHelp2");
            this.cmdHelp2.Image = global::ImpDeaData.Properties.Resources.help_64x64;
            this.cmdHelp2.Name = "cmdHelp2";
            this.cmdHelp2.UseVisualStyleBackColor = true;
            this.cmdHelp2.Click += new System.EventHandler(this.cmdHelp1_Click);
            // 
            // cmdOpenXML
            // 
            resources.ApplyResources(this.cmdOpenXML, "cmdOpenXML");
            this.cmdOpenXML.Name = "cmdOpenXML";
            this.cmdOpenXML.UseVisualStyleBackColor = true;
            this.cmdOpenXML.Click += new System.EventHandler(this.cmdOpenXML_Click);
            // 
            // txtXML
            // 
            resources.ApplyResources(this.txtXML, "txtXML");
            this.txtXML.Name = "txtXML";
            this.txtXML.ReadOnly = true;
            this.txtXML.TextChanged += new System.EventHandler(this.txtXML_TextChanged);
            // 
            // tbStep3
            // 
            resources.ApplyResources(this.tbStep3, "tbStep3");
            this.tbStep3.Controls.Add(this.tbxErrors);
            this.tbStep3.Controls.Add(this.lblCancel);
            this.tbStep3.Controls.Add(this.cmdBack2);
            this.tbStep3.Controls.Add(this.cmdHelp3);
            this.tbStep3.Controls.Add(this.lblOK);
            this.tbStep3.Controls.Add(this.cmdOK);
            this.tbStep3.Controls.Add(this.cmdCancel);
            this.tbStep3.Name = "tbStep3";
            this.tbStep3.UseVisualStyleBackColor = true;
            // 
            // tbxErrors
            // 
            resources.ApplyResources(this.tbxErrors, "tbxErrors");
            this.tbxErrors.Name = "tbxErrors";
            this.tbxErrors.ReadOnly = true;
            // 
            // lblCancel
            // 
            resources.ApplyResources(this.lblCancel, "lblCancel");
            this.lblCancel.Name = "lblCancel";
            // 
            // cmdBack2
            // 
            resources.ApplyResources(this.cmdBack2, "cmdBack2");
            this.cmdBack2.Image = global::ImpDeaData.Properties.Resources.arrow_left_64x64;
            this.cmdBack2.Name = "cmdBack2";
            this.cmdBack2.UseVisualStyleBackColor = true;
            this.cmdBack2.Click += new System.EventHandler(this.cmdBack2_Click);
            // 
            // cmdHelp3
            // 
            resources.ApplyResources(this.cmdHelp3, "cmdHelp3");
            this.cmdHelp3.Image = global::ImpDeaData.Properties.Resources.help_64x64;
            this.cmdHelp3.Name = "cmdHelp3";
            this.cmdHelp3.UseVisualStyleBackColor = true;
            this.cmdHelp3.Click += new System.EventHandler(this.cmdHelp1_Click);
            // 
            // lblOK
            // 
            resources.ApplyResources(this.lblOK, "lblOK");
            this.lblOK.Name = "lblOK";
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Image = global::ImpDeaData.Properties.Resources.happy_64x64;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Image = global::ImpDeaData.Properties.Resources.angry_64x64;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // ofdOpen
            // 
            this.ofdOpen.FileName = "openFileDialog1";
            resources.ApplyResources(this.ofdOpen, "ofdOpen");
            // 
            // saveDlg
            // 
            resources.ApplyResources(this.saveDlg, "saveDlg");
            // 
            // frmWiz
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "frmWiz";
            this.tabControl1.ResumeLayout(false);
            this.tbStep1.ResumeLayout(false);
            this.tbStep1.PerformLayout();
            this.tbStep2.ResumeLayout(false);
            this.tbStep2.PerformLayout();
            this.tbStep3.ResumeLayout(false);
            this.tbStep3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tbStep1;
        private System.Windows.Forms.TabPage tbStep2;
        private System.Windows.Forms.TabPage tbStep3;
        private System.Windows.Forms.Button cmdOpenCsv;
        private System.Windows.Forms.TextBox txtFileCsv;
        private System.Windows.Forms.Button cmdHelp1;
        private System.Windows.Forms.Button cmdTo2;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdTo3;
        private System.Windows.Forms.Button cmdHelp2;
        private System.Windows.Forms.Button cmdOpenXML;
        private System.Windows.Forms.TextBox txtXML;
        private System.Windows.Forms.Button cmdBack1;
        private System.Windows.Forms.Label lblOK;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdBack2;
        private System.Windows.Forms.Button cmdHelp3;
        private System.Windows.Forms.OpenFileDialog ofdOpen;
        private System.Windows.Forms.SaveFileDialog saveDlg;
        private System.Windows.Forms.Label lblCancel;
        private System.Windows.Forms.TextBox tbxErrors;
    }
}
