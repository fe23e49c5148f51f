namespace LANVITO
{
    partial class FormBeobin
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnLoadExcel = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.lbTotal = new System.Windows.Forms.Label();
            this.lbCurrentCompany = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.backgroundWorkerLOGIN = new System.ComponentModel.BackgroundWorker();
            this.bwOption01 = new System.ComponentModel.BackgroundWorker();
            this.lbStatus02 = new System.Windows.Forms.Label();
            this.backgroundWorkerPrint01 = new System.ComponentModel.BackgroundWorker();
            this.chkAutoRun = new System.Windows.Forms.CheckBox();
            this.chkPrintPdf = new System.Windows.Forms.CheckBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lblOrientation = new System.Windows.Forms.Label();
            this.lblResolution = new System.Windows.Forms.Label();
            this.lblPaperSize = new System.Windows.Forms.Label();
            this.lblNoOfCopy = new System.Windows.Forms.Label();
            this.lblDefaultPrinter = new System.Windows.Forms.Label();
            this.PrinterCbo = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLoadExcel
            // 
            this.btnLoadExcel.Location = new System.Drawing.Point(12, 12);
            this.btnLoadExcel.Name = "btnLoadExcel";
            this.btnLoadExcel.Size = new System.Drawing.Size(85, 83);
            this.btnLoadExcel.TabIndex = 3;
            this.btnLoadExcel.Text = "엑셀읽기";
            this.btnLoadExcel.UseVisualStyleBackColor = true;
            this.btnLoadExcel.Click += new System.EventHandler(this.btnLoadExcel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(12, 101);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1148, 281);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Spreadsheet (.xls ,.xlsx)|  *.xls ;*.xlsx";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // lbTotal
            // 
            this.lbTotal.AutoSize = true;
            this.lbTotal.Location = new System.Drawing.Point(105, 19);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.Size = new System.Drawing.Size(75, 12);
            this.lbTotal.TabIndex = 11;
            this.lbTotal.Text = "총거래처수:0";
            // 
            // lbCurrentCompany
            // 
            this.lbCurrentCompany.AutoSize = true;
            this.lbCurrentCompany.Font = new System.Drawing.Font("굴림", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbCurrentCompany.Location = new System.Drawing.Point(103, 36);
            this.lbCurrentCompany.Name = "lbCurrentCompany";
            this.lbCurrentCompany.Size = new System.Drawing.Size(244, 24);
            this.lbCurrentCompany.TabIndex = 10;
            this.lbCurrentCompany.Text = "현재선택된 업체정보";
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPrint.Location = new System.Drawing.Point(925, 398);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(235, 188);
            this.btnPrint.TabIndex = 39;
            this.btnPrint.Text = "출력하기";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox6);
            this.groupBox1.Controls.Add(this.checkBox5);
            this.groupBox1.Controls.Add(this.checkBox4);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Location = new System.Drawing.Point(29, 415);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(203, 248);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "법인세신고도움서비스";
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Location = new System.Drawing.Point(41, 193);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(84, 16);
            this.checkBox6.TabIndex = 7;
            this.checkBox6.Text = "세법도우미";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(41, 171);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(84, 16);
            this.checkBox5.TabIndex = 6;
            this.checkBox5.Text = "절세도움말";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(41, 149);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(112, 16);
            this.checkBox4.TabIndex = 5;
            this.checkBox4.Text = "신고시 유의사항";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Location = new System.Drawing.Point(41, 127);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(100, 16);
            this.checkBox3.TabIndex = 4;
            this.checkBox3.Text = "신고 참고자료";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(41, 105);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(100, 16);
            this.checkBox2.TabIndex = 3;
            this.checkBox2.Text = "기업 분석자료";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(41, 83);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(72, 16);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "주요안내";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(18, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(71, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "개별출력";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(18, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(71, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "일괄출력";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // backgroundWorkerLOGIN
            // 
            this.backgroundWorkerLOGIN.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLOGIN_DoWork);
            this.backgroundWorkerLOGIN.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLOGIN_RunWorkerCompleted);
            // 
            // bwOption01
            // 
            this.bwOption01.WorkerReportsProgress = true;
            this.bwOption01.WorkerSupportsCancellation = true;
            this.bwOption01.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption01_DoWork);
            this.bwOption01.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption01_RunWorkerCompleted);
            // 
            // lbStatus02
            // 
            this.lbStatus02.AutoSize = true;
            this.lbStatus02.Location = new System.Drawing.Point(105, 72);
            this.lbStatus02.Name = "lbStatus02";
            this.lbStatus02.Size = new System.Drawing.Size(38, 12);
            this.lbStatus02.TabIndex = 41;
            this.lbStatus02.Text = "label1";
            // 
            // backgroundWorkerPrint01
            // 
            this.backgroundWorkerPrint01.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerPrint01_DoWork);
            this.backgroundWorkerPrint01.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerPrint01_RunWorkerCompleted);
            // 
            // chkAutoRun
            // 
            this.chkAutoRun.AutoSize = true;
            this.chkAutoRun.Checked = true;
            this.chkAutoRun.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoRun.Location = new System.Drawing.Point(12, 388);
            this.chkAutoRun.Name = "chkAutoRun";
            this.chkAutoRun.Size = new System.Drawing.Size(72, 16);
            this.chkAutoRun.TabIndex = 43;
            this.chkAutoRun.Text = "자동실행";
            this.chkAutoRun.UseVisualStyleBackColor = true;
            // 
            // chkPrintPdf
            // 
            this.chkPrintPdf.AutoSize = true;
            this.chkPrintPdf.Location = new System.Drawing.Point(267, 388);
            this.chkPrintPdf.Name = "chkPrintPdf";
            this.chkPrintPdf.Size = new System.Drawing.Size(71, 16);
            this.chkPrintPdf.TabIndex = 44;
            this.chkPrintPdf.Text = "PDF출력";
            this.chkPrintPdf.UseVisualStyleBackColor = true;
            this.chkPrintPdf.CheckedChanged += new System.EventHandler(this.chkPrintPdf_CheckedChanged);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.lblOrientation);
            this.panel9.Controls.Add(this.lblResolution);
            this.panel9.Controls.Add(this.lblPaperSize);
            this.panel9.Controls.Add(this.lblNoOfCopy);
            this.panel9.Controls.Add(this.lblDefaultPrinter);
            this.panel9.Controls.Add(this.PrinterCbo);
            this.panel9.Location = new System.Drawing.Point(672, 405);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(227, 197);
            this.panel9.TabIndex = 49;
            // 
            // lblOrientation
            // 
            this.lblOrientation.AutoSize = true;
            this.lblOrientation.Location = new System.Drawing.Point(14, 170);
            this.lblOrientation.Name = "lblOrientation";
            this.lblOrientation.Size = new System.Drawing.Size(38, 12);
            this.lblOrientation.TabIndex = 82;
            this.lblOrientation.Text = "label1";
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Location = new System.Drawing.Point(14, 139);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(38, 12);
            this.lblResolution.TabIndex = 81;
            this.lblResolution.Text = "label1";
            // 
            // lblPaperSize
            // 
            this.lblPaperSize.AutoSize = true;
            this.lblPaperSize.Location = new System.Drawing.Point(14, 110);
            this.lblPaperSize.Name = "lblPaperSize";
            this.lblPaperSize.Size = new System.Drawing.Size(38, 12);
            this.lblPaperSize.TabIndex = 80;
            this.lblPaperSize.Text = "label1";
            // 
            // lblNoOfCopy
            // 
            this.lblNoOfCopy.AutoSize = true;
            this.lblNoOfCopy.Location = new System.Drawing.Point(14, 83);
            this.lblNoOfCopy.Name = "lblNoOfCopy";
            this.lblNoOfCopy.Size = new System.Drawing.Size(38, 12);
            this.lblNoOfCopy.TabIndex = 79;
            this.lblNoOfCopy.Text = "label2";
            // 
            // lblDefaultPrinter
            // 
            this.lblDefaultPrinter.AutoSize = true;
            this.lblDefaultPrinter.Location = new System.Drawing.Point(14, 51);
            this.lblDefaultPrinter.Name = "lblDefaultPrinter";
            this.lblDefaultPrinter.Size = new System.Drawing.Size(92, 12);
            this.lblDefaultPrinter.TabIndex = 78;
            this.lblDefaultPrinter.Text = "lblDefaultPrinter";
            // 
            // PrinterCbo
            // 
            this.PrinterCbo.FormattingEnabled = true;
            this.PrinterCbo.Location = new System.Drawing.Point(16, 14);
            this.PrinterCbo.Name = "PrinterCbo";
            this.PrinterCbo.Size = new System.Drawing.Size(196, 20);
            this.PrinterCbo.TabIndex = 77;
            this.PrinterCbo.SelectedIndexChanged += new System.EventHandler(this.PrinterCbo_SelectedIndexChanged);
            // 
            // FormBeobin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1172, 783);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.chkPrintPdf);
            this.Controls.Add(this.chkAutoRun);
            this.Controls.Add(this.lbStatus02);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lbTotal);
            this.Controls.Add(this.lbCurrentCompany);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnLoadExcel);
            this.Name = "FormBeobin";
            this.Text = "FormBeobin";
            this.Load += new System.EventHandler(this.FormBeobin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnLoadExcel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label lbTotal;
        private System.Windows.Forms.Label lbCurrentCompany;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLOGIN;
        private System.ComponentModel.BackgroundWorker bwOption01;
        private System.Windows.Forms.Label lbStatus02;
        private System.ComponentModel.BackgroundWorker backgroundWorkerPrint01;
        private System.Windows.Forms.CheckBox chkAutoRun;
        private System.Windows.Forms.CheckBox chkPrintPdf;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label lblOrientation;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.Label lblPaperSize;
        private System.Windows.Forms.Label lblNoOfCopy;
        private System.Windows.Forms.Label lblDefaultPrinter;
        private System.Windows.Forms.ComboBox PrinterCbo;
    }
}
