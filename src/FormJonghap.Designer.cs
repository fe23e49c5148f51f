namespace LANVITO
{
    partial class FormJonghap
    {
        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnLoadExcel = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkOption01 = new System.Windows.Forms.CheckBox();
            this.chkOption02 = new System.Windows.Forms.CheckBox();
            this.chkAutoRun = new System.Windows.Forms.CheckBox();
            this.bwOption01 = new System.ComponentModel.BackgroundWorker();
            this.bwOption02 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnLoadExcelAgain = new System.Windows.Forms.Button();
            this.chkPrintPdf = new System.Windows.Forms.CheckBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lblOrientation = new System.Windows.Forms.Label();
            this.lblResolution = new System.Windows.Forms.Label();
            this.lblPaperSize = new System.Windows.Forms.Label();
            this.lblNoOfCopy = new System.Windows.Forms.Label();
            this.lblDefaultPrinter = new System.Windows.Forms.Label();
            this.PrinterCbo = new System.Windows.Forms.ComboBox();
            this.btnRuningStop = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnDownloadFile = new System.Windows.Forms.Button();
            this.lbGridViewOver = new System.Windows.Forms.Label();
            this.lbStatus02 = new System.Windows.Forms.Label();
            this.lbTotal = new System.Windows.Forms.Label();
            this.lbCurrentCompany = new System.Windows.Forms.Label();
            this.backgroundWorkerLOGIN = new System.ComponentModel.BackgroundWorker();
            this.bgGoMenu = new System.ComponentModel.BackgroundWorker();
            this.chkOption03 = new System.Windows.Forms.CheckBox();
            this.bwOption03 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.chkAutoReStart = new System.Windows.Forms.CheckBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.chkboxReport = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbData01 = new System.Windows.Forms.TextBox();
            this.tbData02 = new System.Windows.Forms.TextBox();
            this.tbData03 = new System.Windows.Forms.TextBox();
            this.tbData04 = new System.Windows.Forms.TextBox();
            this.tbData05 = new System.Windows.Forms.TextBox();
            this.tbData06 = new System.Windows.Forms.TextBox();
            this.tbData07 = new System.Windows.Forms.TextBox();
            this.btnMakeExcel = new System.Windows.Forms.Button();
            this.bgwMakeExcel = new System.ComponentModel.BackgroundWorker();
            this.btnNapbuseo = new System.Windows.Forms.Button();
            this.bgwHometaxNapbuseo = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("굴림", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label1.Location = new System.Drawing.Point(29, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(778, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "2023년 5월 종합소득세 신고도움서비스(기장수임) 내역 출력 프로그램입니다.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(231, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "1. 납세자 주민번호 리스트를 읽어 들인다.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(47, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(203, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "2. 출력할 내용을 선택하여 출력한다.";
            // 
            // btnLoadExcel
            // 
            this.btnLoadExcel.Location = new System.Drawing.Point(12, 104);
            this.btnLoadExcel.Name = "btnLoadExcel";
            this.btnLoadExcel.Size = new System.Drawing.Size(120, 49);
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
            this.dataGridView1.Location = new System.Drawing.Point(12, 159);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1192, 325);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // chkOption01
            // 
            this.chkOption01.AutoSize = true;
            this.chkOption01.Location = new System.Drawing.Point(33, 559);
            this.chkOption01.Name = "chkOption01";
            this.chkOption01.Size = new System.Drawing.Size(244, 16);
            this.chkOption01.TabIndex = 5;
            this.chkOption01.Text = "1. 종합소득세 신고도움서비스(기장수임)";
            this.chkOption01.UseVisualStyleBackColor = true;
            // 
            // chkOption02
            // 
            this.chkOption02.AutoSize = true;
            this.chkOption02.Location = new System.Drawing.Point(33, 627);
            this.chkOption02.Name = "chkOption02";
            this.chkOption02.Size = new System.Drawing.Size(194, 16);
            this.chkOption02.TabIndex = 6;
            this.chkOption02.Text = "2. 연금건강고용산재보험료조회";
            this.chkOption02.UseVisualStyleBackColor = true;
            // 
            // chkAutoRun
            // 
            this.chkAutoRun.AutoSize = true;
            this.chkAutoRun.Checked = true;
            this.chkAutoRun.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoRun.Location = new System.Drawing.Point(12, 499);
            this.chkAutoRun.Name = "chkAutoRun";
            this.chkAutoRun.Size = new System.Drawing.Size(72, 16);
            this.chkAutoRun.TabIndex = 32;
            this.chkAutoRun.Text = "자동실행";
            this.chkAutoRun.UseVisualStyleBackColor = true;
            // 
            // bwOption01
            // 
            this.bwOption01.WorkerReportsProgress = true;
            this.bwOption01.WorkerSupportsCancellation = true;
            this.bwOption01.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption01_DoWork);
            this.bwOption01.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption01_RunWorkerCompleted);
            // 
            // bwOption02
            // 
            this.bwOption02.WorkerReportsProgress = true;
            this.bwOption02.WorkerSupportsCancellation = true;
            this.bwOption02.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption02_DoWork);
            this.bwOption02.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption02_RunWorkerCompleted);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Spreadsheet (.xls ,.xlsx)|  *.xls ;*.xlsx";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // btnLoadExcelAgain
            // 
            this.btnLoadExcelAgain.Location = new System.Drawing.Point(138, 104);
            this.btnLoadExcelAgain.Name = "btnLoadExcelAgain";
            this.btnLoadExcelAgain.Size = new System.Drawing.Size(120, 49);
            this.btnLoadExcelAgain.TabIndex = 33;
            this.btnLoadExcelAgain.Text = "이전파일 다시읽기";
            this.btnLoadExcelAgain.UseVisualStyleBackColor = true;
            this.btnLoadExcelAgain.Click += new System.EventHandler(this.btnLoadExcelAgain_Click);
            // 
            // chkPrintPdf
            // 
            this.chkPrintPdf.AutoSize = true;
            this.chkPrintPdf.Checked = true;
            this.chkPrintPdf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintPdf.Location = new System.Drawing.Point(90, 499);
            this.chkPrintPdf.Name = "chkPrintPdf";
            this.chkPrintPdf.Size = new System.Drawing.Size(71, 16);
            this.chkPrintPdf.TabIndex = 42;
            this.chkPrintPdf.Text = "PDF출력";
            this.chkPrintPdf.UseVisualStyleBackColor = true;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.lblOrientation);
            this.panel9.Controls.Add(this.lblResolution);
            this.panel9.Controls.Add(this.lblPaperSize);
            this.panel9.Controls.Add(this.lblNoOfCopy);
            this.panel9.Controls.Add(this.lblDefaultPrinter);
            this.panel9.Controls.Add(this.PrinterCbo);
            this.panel9.Location = new System.Drawing.Point(969, 681);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(235, 197);
            this.panel9.TabIndex = 51;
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
            // btnRuningStop
            // 
            this.btnRuningStop.Enabled = false;
            this.btnRuningStop.Location = new System.Drawing.Point(969, 593);
            this.btnRuningStop.Name = "btnRuningStop";
            this.btnRuningStop.Size = new System.Drawing.Size(235, 82);
            this.btnRuningStop.TabIndex = 50;
            this.btnRuningStop.Text = "중단하기";
            this.btnRuningStop.UseVisualStyleBackColor = true;
            this.btnRuningStop.Click += new System.EventHandler(this.btnRuningStop_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("굴림", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnPrint.Location = new System.Drawing.Point(969, 495);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(235, 92);
            this.btnPrint.TabIndex = 49;
            this.btnPrint.Text = "출력하기";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btnDownloadFile
            // 
            this.btnDownloadFile.Location = new System.Drawing.Point(1042, 12);
            this.btnDownloadFile.Name = "btnDownloadFile";
            this.btnDownloadFile.Size = new System.Drawing.Size(162, 23);
            this.btnDownloadFile.TabIndex = 52;
            this.btnDownloadFile.Text = "표준엑셀파일가져오기";
            this.btnDownloadFile.UseVisualStyleBackColor = true;
            this.btnDownloadFile.Click += new System.EventHandler(this.btnDownloadFile_Click);
            // 
            // lbGridViewOver
            // 
            this.lbGridViewOver.AutoSize = true;
            this.lbGridViewOver.Font = new System.Drawing.Font("굴림", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbGridViewOver.Location = new System.Drawing.Point(267, 308);
            this.lbGridViewOver.Name = "lbGridViewOver";
            this.lbGridViewOver.Size = new System.Drawing.Size(614, 24);
            this.lbGridViewOver.TabIndex = 53;
            this.lbGridViewOver.Text = "엑셀읽기를 실행하여 거래처 리스트를 등록해 주세요.";
            // 
            // lbStatus02
            // 
            this.lbStatus02.AutoSize = true;
            this.lbStatus02.Location = new System.Drawing.Point(322, 133);
            this.lbStatus02.Name = "lbStatus02";
            this.lbStatus02.Size = new System.Drawing.Size(53, 12);
            this.lbStatus02.TabIndex = 56;
            this.lbStatus02.Text = "상태표시";
            // 
            // lbTotal
            // 
            this.lbTotal.AutoSize = true;
            this.lbTotal.Location = new System.Drawing.Point(318, 80);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.Size = new System.Drawing.Size(75, 12);
            this.lbTotal.TabIndex = 55;
            this.lbTotal.Text = "총거래처수:0";
            // 
            // lbCurrentCompany
            // 
            this.lbCurrentCompany.AutoSize = true;
            this.lbCurrentCompany.Font = new System.Drawing.Font("굴림", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbCurrentCompany.Location = new System.Drawing.Point(316, 97);
            this.lbCurrentCompany.Name = "lbCurrentCompany";
            this.lbCurrentCompany.Size = new System.Drawing.Size(244, 24);
            this.lbCurrentCompany.TabIndex = 54;
            this.lbCurrentCompany.Text = "현재선택된 업체정보";
            // 
            // backgroundWorkerLOGIN
            // 
            this.backgroundWorkerLOGIN.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLOGIN_DoWork);
            this.backgroundWorkerLOGIN.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLOGIN_RunWorkerCompleted);
            // 
            // bgGoMenu
            // 
            this.bgGoMenu.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgGoMenu_DoWork);
            this.bgGoMenu.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgGoMenu_RunWorkerCompleted);
            // 
            // chkOption03
            // 
            this.chkOption03.AutoSize = true;
            this.chkOption03.Checked = true;
            this.chkOption03.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOption03.Location = new System.Drawing.Point(33, 695);
            this.chkOption03.Name = "chkOption03";
            this.chkOption03.Size = new System.Drawing.Size(98, 16);
            this.chkOption03.TabIndex = 57;
            this.chkOption03.Text = "3. 안내문조회";
            this.chkOption03.UseVisualStyleBackColor = true;
            // 
            // bwOption03
            // 
            this.bwOption03.WorkerReportsProgress = true;
            this.bwOption03.WorkerSupportsCancellation = true;
            this.bwOption03.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOption03_DoWork);
            this.bwOption03.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOption03_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // chkAutoReStart
            // 
            this.chkAutoReStart.AutoSize = true;
            this.chkAutoReStart.Checked = true;
            this.chkAutoReStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoReStart.Location = new System.Drawing.Point(173, 499);
            this.chkAutoReStart.Name = "chkAutoReStart";
            this.chkAutoReStart.Size = new System.Drawing.Size(108, 16);
            this.chkAutoReStart.TabIndex = 58;
            this.chkAutoReStart.Text = "에러시다시시작";
            this.chkAutoReStart.UseVisualStyleBackColor = true;
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(823, 495);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(140, 92);
            this.btnOpenFolder.TabIndex = 59;
            this.btnOpenFolder.Text = "종합소득세 폴더 열기";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // chkboxReport
            // 
            this.chkboxReport.AutoSize = true;
            this.chkboxReport.Location = new System.Drawing.Point(459, 499);
            this.chkboxReport.Name = "chkboxReport";
            this.chkboxReport.Size = new System.Drawing.Size(72, 16);
            this.chkboxReport.TabIndex = 60;
            this.chkboxReport.Text = "기록하기";
            this.chkboxReport.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(568, 544);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 61;
            this.label4.Text = "성명";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(544, 572);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 62;
            this.label5.Text = "생년월일";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(520, 600);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 63;
            this.label6.Text = "신고안내유형";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(492, 628);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(105, 12);
            this.label7.TabIndex = 64;
            this.label7.Text = "ARS 개별인증번호";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(520, 656);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 65;
            this.label8.Text = "기장의무구분";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(468, 684);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(129, 12);
            this.label9.TabIndex = 66;
            this.label9.Text = "추계신고시 적용경비율";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(468, 712);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(125, 12);
            this.label10.TabIndex = 67;
            this.label10.Text = "납부기한직권연장여부";
            // 
            // tbData01
            // 
            this.tbData01.Location = new System.Drawing.Point(620, 535);
            this.tbData01.Name = "tbData01";
            this.tbData01.Size = new System.Drawing.Size(172, 21);
            this.tbData01.TabIndex = 68;
            // 
            // tbData02
            // 
            this.tbData02.Location = new System.Drawing.Point(620, 563);
            this.tbData02.Name = "tbData02";
            this.tbData02.Size = new System.Drawing.Size(172, 21);
            this.tbData02.TabIndex = 69;
            // 
            // tbData03
            // 
            this.tbData03.Location = new System.Drawing.Point(620, 591);
            this.tbData03.Name = "tbData03";
            this.tbData03.Size = new System.Drawing.Size(172, 21);
            this.tbData03.TabIndex = 70;
            // 
            // tbData04
            // 
            this.tbData04.Location = new System.Drawing.Point(620, 619);
            this.tbData04.Name = "tbData04";
            this.tbData04.Size = new System.Drawing.Size(172, 21);
            this.tbData04.TabIndex = 71;
            // 
            // tbData05
            // 
            this.tbData05.Location = new System.Drawing.Point(620, 647);
            this.tbData05.Name = "tbData05";
            this.tbData05.Size = new System.Drawing.Size(172, 21);
            this.tbData05.TabIndex = 72;
            // 
            // tbData06
            // 
            this.tbData06.Location = new System.Drawing.Point(620, 675);
            this.tbData06.Name = "tbData06";
            this.tbData06.Size = new System.Drawing.Size(172, 21);
            this.tbData06.TabIndex = 73;
            // 
            // tbData07
            // 
            this.tbData07.Location = new System.Drawing.Point(620, 703);
            this.tbData07.Name = "tbData07";
            this.tbData07.Size = new System.Drawing.Size(172, 21);
            this.tbData07.TabIndex = 74;
            // 
            // btnMakeExcel
            // 
            this.btnMakeExcel.Location = new System.Drawing.Point(1042, 41);
            this.btnMakeExcel.Name = "btnMakeExcel";
            this.btnMakeExcel.Size = new System.Drawing.Size(162, 23);
            this.btnMakeExcel.TabIndex = 75;
            this.btnMakeExcel.Text = "jsons -> excel";
            this.btnMakeExcel.UseVisualStyleBackColor = true;
            this.btnMakeExcel.Click += new System.EventHandler(this.btnMakeExcel_Click);
            // 
            // bgwMakeExcel
            // 
            this.bgwMakeExcel.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwMakeExcel_DoWork);
            this.bgwMakeExcel.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwMakeExcel_RunWorkerCompleted);
            // 
            // btnNapbuseo
            // 
            this.btnNapbuseo.Location = new System.Drawing.Point(1042, 104);
            this.btnNapbuseo.Name = "btnNapbuseo";
            this.btnNapbuseo.Size = new System.Drawing.Size(157, 41);
            this.btnNapbuseo.TabIndex = 76;
            this.btnNapbuseo.Text = "접수증출력";
            this.btnNapbuseo.UseVisualStyleBackColor = true;
            this.btnNapbuseo.Click += new System.EventHandler(this.btnNapbuseo_Click);
            // 
            // bgwHometaxNapbuseo
            // 
            this.bgwHometaxNapbuseo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwHometaxNapbuseo_DoWork);
            this.bgwHometaxNapbuseo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwHometaxNapbuseo_RunWorkerCompleted);
            // 
            // FormJonghap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1211, 889);
            this.Controls.Add(this.btnNapbuseo);
            this.Controls.Add(this.btnMakeExcel);
            this.Controls.Add(this.tbData07);
            this.Controls.Add(this.tbData06);
            this.Controls.Add(this.tbData05);
            this.Controls.Add(this.tbData04);
            this.Controls.Add(this.tbData03);
            this.Controls.Add(this.tbData02);
            this.Controls.Add(this.tbData01);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkboxReport);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.chkAutoReStart);
            this.Controls.Add(this.chkOption03);
            this.Controls.Add(this.lbStatus02);
            this.Controls.Add(this.lbTotal);
            this.Controls.Add(this.lbCurrentCompany);
            this.Controls.Add(this.lbGridViewOver);
            this.Controls.Add(this.btnDownloadFile);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.btnRuningStop);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.chkPrintPdf);
            this.Controls.Add(this.btnLoadExcelAgain);
            this.Controls.Add(this.chkAutoRun);
            this.Controls.Add(this.chkOption02);
            this.Controls.Add(this.chkOption01);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnLoadExcel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "FormJonghap";
            this.Text = "종합소득세 신고도움서비스 출력";
            this.Load += new System.EventHandler(this.FormJonghap_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnLoadExcel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox chkOption01;
        private System.Windows.Forms.CheckBox chkOption02;
        private System.Windows.Forms.CheckBox chkAutoRun;
        private System.ComponentModel.BackgroundWorker bwOption01;
        private System.ComponentModel.BackgroundWorker bwOption02;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnLoadExcelAgain;
        private System.Windows.Forms.CheckBox chkPrintPdf;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label lblOrientation;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.Label lblPaperSize;
        private System.Windows.Forms.Label lblNoOfCopy;
        private System.Windows.Forms.Label lblDefaultPrinter;
        private System.Windows.Forms.ComboBox PrinterCbo;
        private System.Windows.Forms.Button btnRuningStop;
        private System.Windows.Forms.Button btnPrint;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btnDownloadFile;
        private System.Windows.Forms.Label lbGridViewOver;
        private System.Windows.Forms.Label lbStatus02;
        private System.Windows.Forms.Label lbTotal;
        private System.Windows.Forms.Label lbCurrentCompany;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLOGIN;
        private System.ComponentModel.BackgroundWorker bgGoMenu;
        private System.Windows.Forms.CheckBox chkOption03;
        private System.ComponentModel.BackgroundWorker bwOption03;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox chkAutoReStart;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.CheckBox chkboxReport;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbData01;
        private System.Windows.Forms.TextBox tbData02;
        private System.Windows.Forms.TextBox tbData03;
        private System.Windows.Forms.TextBox tbData04;
        private System.Windows.Forms.TextBox tbData05;
        private System.Windows.Forms.TextBox tbData06;
        private System.Windows.Forms.TextBox tbData07;
        private System.Windows.Forms.Button btnMakeExcel;
        private System.ComponentModel.BackgroundWorker bgwMakeExcel;
        private System.Windows.Forms.Button btnNapbuseo;
        private System.ComponentModel.BackgroundWorker bgwHometaxNapbuseo;
    }
}
