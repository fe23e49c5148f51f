/*
 * Loads a spreadsheet of client companies into a grid, then drives Edge through Selenium to sign
 * in to the tax portal and print, or save as PDF, report pages for each company in turn. The file
 * dialog hands the path to backgroundWorker1, which fills mGridTable through Excel interop; its
 * completion handler binds the grid and selects the first row. The print button starts
 * backgroundWorkerLOGIN, whose completion handler opens the menu and starts bwOption01 for the row
 * at currentIndex. That handler either runs backgroundWorkerPrint01 for batch mode or advances
 * currentIndex itself, so rows are chained one after another through the completion handlers. The
 * driver, currentIndex, the column indexes and the isNotExist and isLoginError flags are shared by
 * every worker.
 */
using Microsoft.Win32;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;
using SALibrary;
using SeleniumExtras.WaitHelpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using PrintDocument = System.Drawing.Printing.PrintDocument;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace LANVITO
{
	public partial class FormBeobin : Form {
        /// <summary>
        /// Winspool import that changes the Windows default printer by name. Its bool result is
        /// never checked, so a failed change goes unnoticed apart from the refreshed labels.
        /// </summary>
        [DllImport("Winspool.drv")]
        private static extern bool SetDefaultPrinter(string printerName);

        /// <summary>
        /// Root output folder under the user's Documents folder. Load replaces it when the
        /// SaveDefaultPath setting is not empty.
        /// </summary>
        string cytevel_appfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\CYTEVEL";
        string mTargetPathStep1;
        /// <summary>
        /// Holds the loaded sheet rows. Column 0 is an added "NO" column, so sheet column i lands
        /// in table column i. For example, a business number in sheet column 3 is read from grid
        /// cell 3.
        /// </summary>
        DataTable mGridTable = new DataTable();
        string mFilename = "";
        string mTargetFilePath01;
        string mTargetFilePath02;
        string mFolderpath = "";
        /// <summary>
        /// Grid row now being processed. Cell clicks set it and the completion handlers advance it
        /// in auto-run mode.
        /// </summary>
        int currentIndex;
        /// <summary>
        /// Default cell positions, used when no header in row 1 matches one of the expected names.
        /// </summary>
        int mCompanyNoIndex = 3;
        int mCompanyNameIndex = 2;
        int mOwnerIndex = 2;
        /// <summary>
        /// Single browser session shared by the login, search and print workers. The login worker
        /// creates it, and it is quit after the last row.
        /// </summary>
        IWebDriver driver;
        FormSetting mFormSetting;
        bool isStop = false;
        int currentWorkingIndex = 0;
        int previousWorkingIndex = 0;
        int goMenu;
        /// <summary>
        /// Set by bwOption01 when the search shows an alert or any step throws. Its completion
        /// handler reads it to skip printing for that row.
        /// </summary>
        bool isNotExist;

        string defaultPrinterName;

        string mDefaultPrintName = "";
        /// <summary>
        /// Printer that was selected before PDF mode was switched on, so unchecking the PDF box can
        /// restore it.
        /// </summary>
        string mDefaultPrintName2 = "";

        /// <summary>
        /// Maximum number of data rows taken from the sheet. Rows past it are read but not added.
        /// </summary>
        int limit_max = 200;
        /// <summary>
        /// Driver executable looked up in the working directory. It stays at this fallback name
        /// only when the installed Edge version matches none of the known prefixes.
        /// </summary>
        string eddriver_path = "msedgedriver_108.exe";
        int screenWidth = 1024;
        int screenHeight = 768;

        public FormBeobin() {
            InitializeComponent();
        }

        private void FormBeobin_Load(object sender, EventArgs e) {
            try
            {
                // Edge stores its installed version under this per-user key. The driver file is
                // chosen to match its major version.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Edge\\BLBeacon"))
                {
                    // A missing key or value leaves the fallback driver name and lets Load
                    // continue. Only a version that was read but matched no prefix closes the
                    // form.
                    if (key != null)
                    {
                        string version = key.GetValue("version") as string;
                        if (version != null)
                        {
                            // Only the major-version prefix is compared, so any version starting
                            // with 119 selects msedgedriver_119.exe.
                            if (version.StartsWith("117"))
                            {
                                eddriver_path = "msedgedriver_117.exe";
                            }
                            else if (version.StartsWith("118"))
                            {
                                eddriver_path = "msedgedriver_118.exe";
                            }
                            else if (version.StartsWith("119"))
                            {
                                eddriver_path = "msedgedriver_119.exe";
                            }
                            else if (version.StartsWith("120"))
                            {
                                eddriver_path = "msedgedriver_120.exe";
                            }
                            else if (version.StartsWith("121"))
                            {
                                eddriver_path = "msedgedriver_121.exe";
                            }

                            // An unchanged name means the installed Edge is not one of the
                            // supported versions. The user is asked to download a newer build, and
                            // the return stops setup on a form that is closing.
                            if (!eddriver_path.Equals("msedgedriver_108.exe"))
                            {
                                Text = string.Format("CYTEVEL V {0} , edge version {1}", System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString().Substring(0, System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString().Length - 2), version);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("홈페이지에서 최신 버전을 받아 주세요!!!");
                                System.Diagnostics.Process.Start("https://www.taxprint.example");

                                Close();
                                return;
                            }


                        }
                    }

                }
            }
            catch (Exception ex)
            {
            }


            // Places the form at the top-left of the only screen, or of the second screen when
            // there are several.
            Screen[] screens = Screen.AllScreens;
            if (screens.Length == 1)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(screens[0].Bounds.X, screens[0].Bounds.Y);
            }
            else
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(screens[1].Bounds.X, screens[1].Bounds.Y);
            }

            // A non-empty SaveDefaultPath setting replaces the Documents-based folder before any
            // folder is created.
            string savepath = AppConfiguration.GetAppConfig("SaveDefaultPath");
            if (savepath.Length > 0)
            {
                cytevel_appfolder = savepath;
            }


            if (!Directory.Exists(cytevel_appfolder))
            {
                Directory.CreateDirectory(cytevel_appfolder);
            }

            // Working folder for this service's output. makeFolderJobNClipBoard builds its
            // per-user PDF folders under it.
            var dir = cytevel_appfolder + "\\법인세신고도움서비스";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            mTargetPathStep1 = dir;

            // Passing true adds each printer to the combo. Later refreshes pass false so the list
            // is not filled twice.
            GetPrintersInstalled(true);
        }

        /// <summary>
        /// A new PrintDocument is bound to the current Windows default printer. Its PrinterSettings
        /// therefore give the default printer's name, and DefaultPageSettings give its copies,
        /// paper size, resolution and orientation for the labels. The isFirstTime flag only
        /// controls whether the combo list is filled. Any failure is written to the console and
        /// leaves the labels as they were.
        /// </summary>
        void GetPrintersInstalled(bool isFirstTime)
        {
            try
            {
                PrintDocument pd = new PrintDocument();
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    if(isFirstTime)
                    {
                        PrinterCbo.Items.Add(PrinterSettings.InstalledPrinters[i]);
                    }
                    if(pd.PrinterSettings.IsDefaultPrinter)
                    {
                        defaultPrinterName = pd.PrinterSettings.PrinterName;
                    }
                }

                // With no installed printers the name stays null and none of the labels are
                // touched.
                if(defaultPrinterName != null)
                {
                    mDefaultPrintName = defaultPrinterName;
                    PrinterCbo.Text = defaultPrinterName;
                    lblDefaultPrinter.Text = PrinterCbo.Text;
                    // Reads the page settings of the default printer bound to pd, not the printer
                    // currently shown in the combo.
                    lblNoOfCopy.Text = pd.DefaultPageSettings.PrinterSettings.Copies.ToString();
                    lblPaperSize.Text = pd.DefaultPageSettings.PaperSize.PaperName;
                    lblResolution.Text = pd.DefaultPageSettings.PrinterResolution.ToString();

                    if (pd.DefaultPageSettings.Landscape)
                        lblOrientation.Text = "LandScape";
                    else
                        lblOrientation.Text = "Portrait";
                }
               
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Sets the system default printer and then refreshes the labels without adding printers to
        /// the combo again. A null name does nothing.
        /// </summary>
        void ChangeDefaultPrinter(string printerName)
        {
            if (printerName != null)
            {
                SetDefaultPrinter(printerName);
                GetPrintersInstalled(false);
            }
        }

        /// <summary>
        /// Picking a printer in the combo makes it the Windows default right away.
        /// </summary>
        private void PrinterCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeDefaultPrinter(PrinterCbo.Text);
        }


        /// <summary>
        /// Loading continues in openFileDialog1_FileOk, which runs only when the user confirms a
        /// file.
        /// </summary>
        private void btnLoadExcel_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
        }

        /// <summary>
        /// Ignored while a login is still running. Otherwise this starts the chain of login, then
        /// company search, then printing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (backgroundWorkerLOGIN.IsBusy) return;
            goMenu = 1;
            backgroundWorkerLOGIN.RunWorkerAsync();
        }

        /// <summary>
        /// Remembers the chosen file and its folder in the app configuration, clears the old table
        /// and detaches the grid before the worker refills the table.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            mFilename = openFileDialog1.FileName;
            // The folder is the full path minus the bare file name. "C:\data\list.xlsx" minus
            // "list.xlsx" gives "C:\data\", with the trailing backslash kept.
            string folpath = mFilename.Substring(0, mFilename.Length - openFileDialog1.SafeFileName.Length);
            AppConfiguration.SetAppConfig("beobfilename", mFilename);
            AppConfiguration.SetAppConfig("beobfolderpath", folpath);

            mGridTable.Clear();
            dataGridView1.DataSource = null;
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Reads the first worksheet's used range through Excel interop on a worker thread. Row 1
        /// becomes the table's column headers and picks the business-number, company-name and owner
        /// indexes. The rows below become table rows until the first completely empty row.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook xlWorkbook = xlApp.Workbooks.Open(mFilename);
            Microsoft.Office.Interop.Excel._Worksheet xlWorksheet = xlWorkbook.Sheets[1];
            Microsoft.Office.Interop.Excel.Range xlRange = xlWorksheet.UsedRange;
            try
            {
                // One is added so the loop bound "i < rowCount" still reaches the last used row.
                // With 10 used rows, rowCount is 11 and data rows 2 to 10 are read.
                int rowCount = xlRange.Rows.Count + 1;
                int colCount = xlRange.Columns.Count;
                int row_index = 1;

                mGridTable.Clear();
                mGridTable.Columns.Clear();
                int colIndexLast = 0;
                // The leading NO column shifts every sheet column by one table position, so
                // 1-based sheet indexes match 0-based grid cell indexes.
                mGridTable.Columns.Add("NO", typeof(string));
                for (int i = 1; i <= colCount; i++)
                {
                    // Reading Value2 on a blank header cell returns null, so such a column gets an
                    // auto-named table column and positions stay aligned.
                    if (xlRange.Cells[1, i] != null && xlRange.Cells[1, i].Value2 != null)
                    {
                        // Spaces are removed so headers written with spaces still match the
                        // compared names.
                        string colString = xlRange.Cells[1, i].Value2.ToString().Trim().Replace(" ","");
                        Console.WriteLine(i.ToString() + "  " + xlRange.Cells[1, i].Value2.ToString());
                        mGridTable.Columns.Add(colString, typeof(string));
                        colIndexLast = i;

                        // A later matching header overwrites an earlier one, so the rightmost
                        // match wins.
                        if(colString.Equals("사업자번호") || colString.Equals("사업자등록번호"))
                        {
                            mCompanyNoIndex = i;
                        }
                        if(colString.Equals("거래처명") || colString.Equals("상호") || colString.Equals("사업자명"))
                        {
                            mCompanyNameIndex = i;
                        }
                        if (colString.Equals("대표자명") )
                        {
                            mOwnerIndex = i;
                        }
                    }
                    else
                    {
                        mGridTable.Columns.Add();
                    }
                }
                // Counts the rows actually added so limit_max can stop further additions.
                int addRowcount = 0;
                for (int i = 2; i < rowCount; i++)
                {
                    // One slot per table column up to the last named header. Columns past that
                    // header are not read.
                    string[] str = new string[colIndexLast + 1];
                    // The NO value is the sheet row minus one, so sheet row 2 becomes "1".
                    str[0] = string.Format("{0}", i - 1);

                    bool isAdd = false;
                    // A row is added only when j reaches the last header column. It is added
                    // either with that cell's value, or without it when the cell is empty but an
                    // earlier cell had content.
                    for(int j=1;j<=colIndexLast;j++)
                    {
                        if (xlRange.Cells[i, j] != null && xlRange.Cells[i, j].Value2 != null)
                        {
                            isAdd = true;
                            if(j==colIndexLast)
                            {
                                if (addRowcount < limit_max)
                                {
                                    addRowcount++;
                                    str[j] = xlRange.Cells[i, j].Value2.ToString();
                                    mGridTable.Rows.Add(str);
                                    row_index++;
                                }
                            }
                            else
                            {
                                str[j] = xlRange.Cells[i, j].Value2.ToString();
                            }
                        }
                        else if (j == colIndexLast && isAdd && addRowcount < limit_max)
                        {
                            // Example: headers in columns 1 to 4, and a row with values only in
                            // columns 1 and 2. At j = 4 the cell is empty but isAdd is true, so
                            // the row is added with columns 3 and 4 left null.
                            addRowcount++;
                            mGridTable.Rows.Add(str);
                            row_index++;
                        }
                    }
                    // The first row with no value in any read column ends the sheet.
                    if (isAdd == false) break;
                }
            }
            finally
            {
                // Forcing a collection first lets leftover interop references be finalized. The
                // range and sheet are released before the workbook closes and Excel quits, so no
                // Excel process is left running.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();

                Marshal.ReleaseComObject(xlRange);
                Marshal.ReleaseComObject(xlWorksheet);

                xlWorkbook.Close();
                Marshal.ReleaseComObject(xlWorkbook);

                xlApp.Quit();
                Marshal.ReleaseComObject(xlApp);
            }
        }

        /// <summary>
        /// Runs on the UI thread once the table is filled. It binds the table, fixes the row order
        /// and shows the first company.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                dataGridView1.DataSource = mGridTable;

                // Turning sorting off keeps grid row positions equal to table order, which
                // currentIndex relies on as it steps through rows.
                dataGridView1.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => {
                    f.SortMode = DataGridViewColumnSortMode.NotSortable;
                });
                currentIndex = 0;
                Console.WriteLine("{0} {1} {2}", dataGridView1.Rows[currentIndex].Cells.Count, mCompanyNameIndex, mCompanyNoIndex);
                // An empty table makes Rows[0] throw ArgumentOutOfRangeException. The catch below
                // turns that into a prompt to choose an Excel file.
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex + 1, dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString());
                lbTotal.Text = string.Format("총 거래처 수 : {0}", dataGridView1.Rows.Count);
                btnLoadExcel.Enabled = true;
            }
            catch(System.ArgumentOutOfRangeException eArgument)
            {
                MessageBox.Show("엑셀 파일을 설정해 주세요.");
            }
     
        }

        /// <summary>
        /// Both cell-click handlers make the clicked row the starting company. Header clicks report
        /// RowIndex -1 and are ignored.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            Console.WriteLine("{0}", e.RowIndex);
            if (e.RowIndex > -1)
            {
                currentIndex = e.RowIndex;
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex + 1, dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString());
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                currentIndex = e.RowIndex;
                lbCurrentCompany.Text = string.Format("{0} {1} {2}", currentIndex + 1, dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString());
            }
        }
        /// <summary>
        /// Set by the login worker on any exception. The completion handler clears it and starts a
        /// fresh login.
        /// </summary>
        bool isLoginError = false;
      
        /// <summary>
        /// Signs in to the tax portal in a new Edge session. It enters ID and password, picks a
        /// certificate from the certificate frame and enters its password. When a second ID and
        /// password are configured it also enters them. If no certificate can be chosen, it lists
        /// the available ones, closes the window and cancels, which makes the completion handler
        /// stop.
        /// </summary>
        private void backgroundWorkerLOGIN_DoWork(object sender, DoWorkEventArgs e) {
            // Scales every timed wait. 1000 * delayspeed / 10 milliseconds is 1000 ms for a
            // delayspeed of 10. The "* 3" form with delayspeed 5 gives 5000 / 10 * 3 = 1500 ms,
            // using integer division.
            int delayspeed = AppConfiguration.GetDelaySpeed();
            string userid1 = AppConfiguration.GetAppConfig("userid1");
            string userpw1 = AppConfiguration.GetAppConfig("userpw1");

            var pbid = AppConfiguration.GetAppConfig("pbid");
            var pbpw = AppConfiguration.GetAppConfig("pbpw");

            var userid2 = AppConfiguration.GetAppConfig("userid2");
            var userpw2 = AppConfiguration.GetAppConfig("userpw2");


            EdgeOptions edgeOptions = new EdgeOptions();

            // Fixed install path of the Edge binary.
            edgeOptions.BinaryLocation = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";

            // The driver executable is taken from the current directory under the name chosen in
            // Load.
            EdgeDriverService service = EdgeDriverService.CreateDefaultService(Directory.GetCurrentDirectory(), eddriver_path);
            service.HideCommandPromptWindow = true;

            driver = new EdgeDriver(service, edgeOptions);
            try
            {
                Screen[] screens = Screen.AllScreens;
                Rectangle bnd = screens[0].Bounds;

                // Screens up to 1920 pixels wide get a maximized window. Wider screens get a
                // 1920x1080 window at the first screen's origin.
                if (bnd.Width <= 1920)
                {
                    driver.Manage().Window.Maximize();
                }
                else
                {
                     driver.Manage().Window.Position = new Point(bnd.X, bnd.Y);
                     driver.Manage().Window.Size = new System.Drawing.Size(1920, 1080);
                }

                driver.Url = "https://www.hometax.go.kr/websquare/websquare.html?w2xPath=/ui/pp/index.xml";

                Thread.Sleep(1000 * delayspeed / 10);
                WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(20));
                // Opens the login form, which is rendered inside the txppIframe frame, so later
                // lookups must happen after the switch.
                wait.Until(ExpectedConditions.ElementToBeClickable(By.Id("textbox915"))).Click();
                WebDriverWait frameWait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
                frameWait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));

                Thread.Sleep(1000 * delayspeed/10*3);
                wait.Until(ExpectedConditions.ElementToBeClickable(By.Id("anchor15"))).Click();
                Thread.Sleep(1000 * delayspeed / 10 * 3);
                // Pop-up windows opened by the site are closed, last first, until only the first
                // window is left. With 3 handles the loop closes 2. Focus then returns to the
                // login frame.
                int windowCount = driver.WindowHandles.Count;

                if (windowCount > 1)
                {
                    for (int i = 0; i < windowCount - 1; i++)
                    {
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        driver.Close();
                        Thread.Sleep(1000);
                    }
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame();
                    frameWait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                }

              


                // Clear, then type, so text already in the fields is not appended to.
                wait.Until(ExpectedConditions.ElementExists(By.Id("iptUserId"))).Clear();
                driver.FindElement(By.Id("iptUserId")).SendKeys(userid1);
                var passwd = driver.FindElement(By.Id("iptUserPw"));
                passwd.Clear();
                passwd.SendKeys(userpw1);

                driver.FindElement(By.Id("anchor25")).Click();
                Thread.Sleep(5000);

                // The certificate picker lives in the dscert frame. Each tr in its table is one
                // certificate.
                frameWait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("dscert")));
                wait.Until(ExpectedConditions.ElementExists(By.Id("tabledataTable")));
                var eltable = driver.FindElement(By.Id("tabledataTable"));
                var elrows = eltable.FindElements(By.TagName("tr"));
                // With no configured certificate name, a single certificate is clicked. With
                // several, the text of each one is collected by moving the grid selection down
                // with arrow keys, and the list is shown in FormPBList.
                if (pbid.Length == 0)
                {

                    if (elrows.Count == 1)
                    {
                        foreach (IWebElement row in elrows)
                        {
                            IList<IWebElement> eltds = row.FindElements(By.TagName("td"));
                            eltds[0].Click();
                            break;
                        }
                    }
                    else
                    {
                        var pblist = new ArrayList();
                        for (int i = 0; i < elrows.Count; i++)
                        {
                            var selRow = eltable.FindElement(By.ClassName("MLjqui-grid-cell-selected"));
                            pblist.Add(selRow.Text);
                            Console.WriteLine("--> {0} {1}", i, selRow.Text);
                            new Actions(driver).SendKeys(OpenQA.Selenium.Keys.ArrowDown).Perform();
                        }
                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Close();
                        FormPBList formPBList = new FormPBList(pblist);
                        formPBList.ShowDialog();
                        // Setting Cancel makes the completion handler see Cancelled, so it neither
                        // retries nor continues.
                        e.Cancel = true;
                        return;

                    }

                }
                else
                {
                    // Walks the certificate rows through the grid's selected cell, waiting
                    // delayspeed between steps. It clicks the first row whose text equals the
                    // configured name.
                    bool isfind = false;
                    var pblist = new ArrayList();
                    wait.Until(ExpectedConditions.ElementExists(By.ClassName("MLjqui-grid-cell-selected")));
                    for (int i = 0; i < elrows.Count; i++)
                    {
                        Thread.Sleep(1000 * delayspeed / 10);
                        var selRow = eltable.FindElement(By.ClassName("MLjqui-grid-cell-selected"));
                        pblist.Add(selRow.Text);
                        if (pbid.Length > 0)
                        {
                            if (pbid.Equals(selRow.Text))
                            {
                                isfind = true;
                                selRow.Click();
                                break;
                            }
                        }
                        // Moves the selection to the next row so the next pass reads a different
                        // certificate.
                        new Actions(driver).SendKeys(OpenQA.Selenium.Keys.ArrowDown).Perform();
                    }
                    if (!isfind)
                    {
                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Close();
                        FormPBList formPBList = new FormPBList(pblist);
                        formPBList.ShowDialog();
                        e.Cancel = true;
                        return;
                    }
                }

                // Certificate password and confirm, which completes the certificate login.
                driver.FindElement(By.Id("input_cert_pw")).SendKeys(pbpw);
                wait.Until(ExpectedConditions.ElementExists(By.Id("btn_confirm_iframe"))).Click();

                // Runs only when both the second ID and the second password are set. It dismisses
                // the alert, re-enters txppIframe in the last window and submits the second
                // credentials.
                if (userid2.Length > 0 && userpw2.Length > 0)
                {
                    frameWait.Until(ExpectedConditions.AlertIsPresent());
                    driver.SwitchTo().Alert().Accept();
                    Thread.Sleep(1000);
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    driver.SwitchTo().ParentFrame();
                    Thread.Sleep(1000 * delayspeed / 10);
                    frameWait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));

                    wait.Until(ExpectedConditions.ElementExists(By.Id("input1"))).Clear();
                    driver.FindElement(By.Id("input1")).SendKeys(userid2);
                    var passwd2 = driver.FindElement(By.Id("input2"));
                    passwd2.Clear();
                    passwd2.SendKeys(userpw2);
                    driver.FindElement(By.Id("trigger41")).Click();
                }

                // Pop-ups opened after login are closed the same way as before, leaving the first
                // window in txppIframe.
                Thread.Sleep(3000);
                windowCount = driver.WindowHandles.Count;
                if (windowCount > 1)
                {
                    for (int i = 0; i < windowCount - 1; i++)
                    {
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        driver.Close();
                        Thread.Sleep(1000);
                    }
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame();
                    frameWait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                }
            }
            catch (ElementNotInteractableException selex)
            {
                // Every failure sets isLoginError instead of failing the worker, so the completion
                // handler can restart the login.
                Console.WriteLine("osex ==>>" + selex.ToString());
                isLoginError = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ex ==>>" + ex.ToString());
                isLoginError = true;
            }


        }

        /// <summary>
        /// A cancelled login stops here. A failed login closes the window and runs the login worker
        /// again, which builds a new driver, and repeats on each failure. A successful login opens
        /// the service menu and starts the search for the row at currentIndex.
        /// </summary>
        private void backgroundWorkerLOGIN_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled) return;
            if(isLoginError)
            {
                isLoginError = false;
                driver.Close();
                backgroundWorkerLOGIN.RunWorkerAsync();
                return;
            }
            int delayspeed = AppConfiguration.GetDelaySpeed();

            Thread.Sleep(1000 * delayspeed / 10 * 3);
            // The menu anchor sits outside txppIframe, so focus leaves the frame first and
            // re-enters it after the click.
            driver.SwitchTo().ParentFrame();
            Thread.Sleep(1000 * delayspeed / 10 * 3);
            driver.FindElement(By.Id("textbox81212964")).Click();
            driver.SwitchTo().Frame("txppIframe");
            Thread.Sleep(3000);

            driver.FindElement(By.Id("a_a_4801010000")).Click();
            // Invoke posts the label update through the control's thread.
            lbStatus02.Invoke((MethodInvoker)(() => lbStatus02.Text = "00법인세신고도움서비스"));
            bwOption01.RunWorkerAsync();
        }

        /// <summary>
        /// Searches one company by business number and prints its reports. In batch mode it only
        /// sets up the print and clicks the print button, leaving the viewer steps to
        /// backgroundWorkerPrint01. In individual mode it opens each checked tab, clicks that tab's
        /// print button and runs PrintWork inline. Any failure is shown in a message box and marks
        /// the row as not found, so the chain still moves on.
        /// </summary>
        private void bwOption01_DoWork(object sender, DoWorkEventArgs e) {
            try
            {
                int delayspeed = AppConfiguration.GetDelaySpeed();
                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));
                Thread.Sleep(1000 * delayspeed / 10);
                // Dashes are removed and the ten digits are split 3-2-5 across the three fields.
                // "123-45-67890" becomes "123", "45" and "67890". A shorter number makes Substring
                // throw, which the outer catch handles.
                string searchNo = dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString().Replace("-", "");
 
                var elTIN01 = driver.FindElement(By.Id("txtTin01_iframe"));
                elTIN01.Clear();
                elTIN01.SendKeys(searchNo.Substring(0, 3));
                var elTIN02 = driver.FindElement(By.Id("txtTin02_iframe"));
                elTIN02.Clear();
                elTIN02.SendKeys(searchNo.Substring(3, 2));
                var elTIN03 = driver.FindElement(By.Id("txtTin03_iframe"));
                elTIN03.Clear();
                elTIN03.SendKeys(searchNo.Substring(5, 5));
                Thread.Sleep(1000 * delayspeed / 10);


                driver.FindElement(By.Id("btnSearch")).Click();
                Thread.Sleep(1000 * delayspeed / 10 * 3);


                // An alert within 5 seconds after the search means the company was not found, so
                // it is accepted and the row is skipped. The wait timeout is swallowed when no
                // alert appears, which means results loaded.
                isNotExist = false;
                try
                {
                    wait = new WebDriverWait(driver, TimeSpan.FromSeconds(5));
                    wait.Until(ExpectedConditions.AlertIsPresent());
                    driver.SwitchTo().Alert().Accept();
                    isNotExist = true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }

                

                if (isNotExist)
                {
                    return;
                }
                Thread.Sleep(1000 * delayspeed / 10);
                lbStatus02.Invoke((MethodInvoker)(() => lbStatus02.Text = "출력설정"));


                // radioButton1 is batch mode, which prints every section with one print button.
                // Otherwise each checked box prints its own tab.
                if (radioButton1.Checked)
                {
                    // The PDF target path must be on the clipboard before printing starts, because
                    // the later CtrlV pastes it into the save dialog.
                    if (chkPrintPdf.Checked)
                    {
                        makeFolderJobNClipBoard("일괄출력");
                    }
                    driver.FindElement(By.Id("btnPrint")).Click();
                    Thread.Sleep(1000 * delayspeed / 10 * 3);
                }
                else
                {

                    if (checkBox1.Checked)
                    {
                        // Each section repeats the same order: open the tab, prepare the PDF path,
                        // click that tab's own print control, then let PrintWork drive the viewer
                        // and return to txppIframe for the next tab.
                        driver.FindElement(By.Id("tabControl1_UTERNAAA98_tab_tabs1_UTERNAAA98")).Click();
                        if (chkPrintPdf.Checked)
                        {
                            makeFolderJobNClipBoard("주요안내");
                        }
                        Thread.Sleep(1000 * delayspeed / 10);
                        driver.FindElement(By.Id("btnPartPrint1")).Click();
                        Thread.Sleep(1000 * delayspeed / 10 * 3);

                        PrintWork();
                    }
                    if (checkBox2.Checked)
                    {
                        driver.FindElement(By.Id("tabControl1_UTERNAAA98_tab_tabs2_UTERNAAA98")).Click();
                        if (chkPrintPdf.Checked)
                        {
                            makeFolderJobNClipBoard("기업 분석자료");
                        }
                        Thread.Sleep(1000 * delayspeed / 10);
                        driver.FindElement(By.Id("btnPartPrint2")).Click();
                        Thread.Sleep(1000 * delayspeed / 10 * 3);

                        PrintWork();
                    }
                    if (checkBox3.Checked)
                    {
                        driver.FindElement(By.Id("tabControl1_UTERNAAA98_tab_tabs3_UTERNAAA98")).Click();
                        if (chkPrintPdf.Checked)
                        {
                            makeFolderJobNClipBoard("신고 참고자료");
                        }
                        Thread.Sleep(1000 * delayspeed / 10);
                        driver.FindElement(By.Id("trigger102")).Click();
                        Thread.Sleep(1000 * delayspeed / 10 * 3);
                        PrintWork();
                    }
                    if (checkBox4.Checked)
                    {
                        driver.FindElement(By.Id("tabControl1_UTERNAAA98_tab_tabs4_UTERNAAA98")).Click();
                        if (chkPrintPdf.Checked)
                        {
                            makeFolderJobNClipBoard("신고시 유의사항");
                        }
                        Thread.Sleep(1000 * delayspeed / 10);
                        driver.FindElement(By.Id("trigger107")).Click();
                        Thread.Sleep(1000 * delayspeed / 10 * 3);


                        PrintWork();
                    }

                    if (checkBox5.Checked)
                    {
                        driver.FindElement(By.Id("tabControl1_UTERNAAA98_tab_tabs5_UTERNAAA98")).Click();
                        if (chkPrintPdf.Checked)
                        {
                            makeFolderJobNClipBoard("절세도움말");
                        }
                        Thread.Sleep(1000 * delayspeed / 10);
                        driver.FindElement(By.Id("trigger108")).Click();
                        Thread.Sleep(1000 * delayspeed / 10 * 3);

                        PrintWork();
                    }
                    if (checkBox6.Checked)
                    {
                        driver.FindElement(By.Id("tabControl1_UTERNAAA98_tab_tabs6_UTERNAAA98")).Click();
                        if (chkPrintPdf.Checked)
                        {
                            makeFolderJobNClipBoard("세법도우미");
                        }
                        Thread.Sleep(1000 * delayspeed / 10);
                        driver.FindElement(By.Id("trigger109")).Click();
                        Thread.Sleep(1000 * delayspeed / 10 * 3);
                        PrintWork();
                    }

                    
                }

                Thread.Sleep(1000 * delayspeed / 10);


                Thread.Sleep(1000 * delayspeed / 10);

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
                // Treating an error like a not-found company makes the completion handler skip
                // printing and advance to the next row.
                isNotExist = true;
            }
            

        }

        /// <summary>
        /// Decides what follows a search. A found company in batch mode starts
        /// backgroundWorkerPrint01, whose handler advances the row. In individual mode, or for a
        /// skipped company, the next row starts here, but only when auto-run is checked. Without
        /// auto-run the chain stops after one row and the browser is left open.
        /// </summary>
        private void bwOption01_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (!isNotExist)
            {
                if (radioButton1.Checked)
                {
                    backgroundWorkerPrint01.RunWorkerAsync();

                }
                else
                {
                    if (chkAutoRun.Checked)
                    {
                        currentIndex++;
                        // Past the last grid row, the status shows completion and the browser
                        // session ends.
                        if (currentIndex >= dataGridView1.Rows.Count)
                        {
                            lbStatus02.Invoke((MethodInvoker)(() => lbStatus02.Text = "출력종료"));
                            driver.Quit();
                        }
                        else
                        {
                            // Selecting and scrolling to the row shows which company is being
                            // processed before the next search starts.
                            dataGridView1.Rows[currentIndex].Selected = true;
                            dataGridView1.FirstDisplayedScrollingRowIndex = currentIndex;
                            bwOption01.RunWorkerAsync();
                        }
                    }
                }
                
            }
            else
            {
                if (chkAutoRun.Checked)
                {
                    currentIndex++;
                    if (currentIndex >= dataGridView1.Rows.Count)
                    {
                        lbStatus02.Invoke((MethodInvoker)(() => lbStatus02.Text = "출력종료"));
                        driver.Quit();
                    }
                    else
                    {
                        dataGridView1.Rows[currentIndex].Selected = true;
                        dataGridView1.FirstDisplayedScrollingRowIndex = currentIndex;
                        bwOption01.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Drives the report viewer for one print. It moves to the newest window, clicks print and
        /// the viewer button, then clicks the confirm button in the newly opened window. In PDF
        /// mode it pastes the clipboard path with CtrlV. It then clicks close and returns to
        /// txppIframe in the newest remaining window, so the next tab click finds its elements.
        /// Only missing elements are caught here. Wait timeouts and other errors reach bwOption01's
        /// handler.
        /// </summary>
        public void PrintWork()
        {
            try {
                int delayspeed = AppConfiguration.GetDelaySpeed();
                // When three windows are open, the newest is closed first so the viewer is the
                // last handle left to switch to.
                if (driver.WindowHandles.Count == 3)
                {
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    driver.Close();
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                }
                else
                {
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                }

                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(20));
                // The print button is found by its title attribute, then the viewer's own button
                // is clicked and the delay gives the next window time to open.
                wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='인쇄']"))).Click();
                wait.Until(ExpectedConditions.ElementToBeClickable(By.ClassName("report_view_button"))).Click();
                Thread.Sleep(1000 * delayspeed / 10 * 5);

                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                wait.Until(ExpectedConditions.ElementToBeClickable(By.CssSelector("button[class='c01123 c01154 c01124']"))).Click();

                Thread.Sleep(1000 * delayspeed / 10 * 5);
                if (chkPrintPdf.Checked)
                {
                    // Pastes the path placed on the clipboard by makeFolderJobNClipBoard into
                    // whatever window has keyboard focus at that moment.
                    WindowHandleHelper.CtrlV();
                    Thread.Sleep(1000 * delayspeed / 10 * 5);
                }

                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

                wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='닫기']"))).Click();
                Thread.Sleep(1000 * delayspeed / 10 * 3);
                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                Thread.Sleep(1000 * delayspeed / 10);
                // Leaving to the parent frame and re-entering txppIframe restores the context that
                // the tab and print button lookups expect.
                driver.SwitchTo().ParentFrame();
                Thread.Sleep(1000 * delayspeed / 10);
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(3000);
            }
            catch (NoSuchElementException  ex)
            {
                Console.WriteLine("{0}", ex.ToString());
                Console.WriteLine("{0}", ex.ToString());
                Console.WriteLine("{0}", ex.ToString());
                Console.WriteLine("{0}", ex.ToString());
                Console.WriteLine("{0}", ex.ToString());
                Console.WriteLine("{0}", ex.ToString());
            }
            

        }

        /// <summary>
        /// Batch-mode counterpart of PrintWork, run on its own worker after bwOption01 has clicked
        /// the print button. An exception other than NoSuchElementException ends the worker with an
        /// error, which the completion handler does not check before advancing.
        /// </summary>
        private void backgroundWorkerPrint01_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int delayspeed = AppConfiguration.GetDelaySpeed();

                if (driver.WindowHandles.Count == 3)
                {
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    driver.Close();
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                }
                else
                {
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                }

                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(20));
                wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='인쇄']"))).Click();
                wait.Until(ExpectedConditions.ElementToBeClickable(By.ClassName("report_view_button"))).Click();
                Thread.Sleep(1000 * delayspeed / 10 * 5);

                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                wait.Until(ExpectedConditions.ElementToBeClickable(By.CssSelector("button[class='c01123 c01154 c01124']"))).Click();

                Thread.Sleep(1000 * delayspeed / 10 * 5);
                if (chkPrintPdf.Checked)
                {
                    WindowHandleHelper.CtrlV();
                    Thread.Sleep(1000 * delayspeed / 10 * 5);
                }

                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

                wait.Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='닫기']"))).Click();
                Thread.Sleep(1000 * delayspeed / 10 * 3);
                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                Thread.Sleep(1000 * delayspeed / 10);
                driver.SwitchTo().ParentFrame();
                Thread.Sleep(1000 * delayspeed / 10);
                driver.SwitchTo().Frame("txppIframe");
                Thread.Sleep(3000);
            }
            catch (NoSuchElementException ex)
            {
                Console.WriteLine("{0}", ex.ToString());
                Console.WriteLine("{0}", ex.ToString());
                Console.WriteLine("{0}", ex.ToString());
                Console.WriteLine("{0}", ex.ToString());
                Console.WriteLine("{0}", ex.ToString());
                Console.WriteLine("{0}", ex.ToString());
            }
        }

        /// <summary>
        /// Batch mode advances to the next row only when auto-run is checked. After the last row it
        /// quits the browser.
        /// </summary>
        private void backgroundWorkerPrint01_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (chkAutoRun.Checked)
            {
                currentIndex++;
                if (currentIndex >= dataGridView1.Rows.Count)
                {
                    lbStatus02.Invoke((MethodInvoker)(() => lbStatus02.Text = "출력종료"));
                    driver.Quit();
                }
                else
                {
                    dataGridView1.Rows[currentIndex].Selected = true;
                    dataGridView1.FirstDisplayedScrollingRowIndex = currentIndex;
                    bwOption01.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Builds the PDF path for the current company and report section and puts it on the
        /// clipboard for the save dialog. The path is base folder, then the userid1 setting, then a
        /// fixed subfolder, then the section name, an underscore and the company name with a .pdf
        /// extension. Folders are created as needed. The result is also kept in mTargetFilePath01.
        /// </summary>
        void makeFolderJobNClipBoard(string stepName)
        {
            int delayspeed = AppConfiguration.GetDelaySpeed();
            string fname = AppConfiguration.GetAppConfig("userid1");
            string folName = mTargetPathStep1 + "\\" + fname.Trim();
            if (!Directory.Exists(folName))
            {
                Directory.CreateDirectory(folName);
            }

            string folName01 = folName + "\\사업자명별";
            if (!Directory.Exists(folName01))
            {
                Directory.CreateDirectory(folName01);
            }

            // Spaces in the company name become underscores before SAUtil.ReplaceFileName
            // processes it, so a name "X Y" enters that call as "X_Y".
            string filename = SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mCompanyNameIndex].Value.ToString().Replace(" ", "_"));
            mTargetFilePath01 = folName01 + "\\" + stepName + "_" + filename + ".pdf";
            Thread.Sleep(1000 * delayspeed / 10);
            // An existing file with this name is deleted, and SAUtil.NextAvailableFilename then
            // supplies the path actually used.
            if (File.Exists(mTargetFilePath01))
            {
                File.Delete(mTargetFilePath01);
                mTargetFilePath01 = SAUtil.NextAvailableFilename(mTargetFilePath01);
            }
            // Clipboard calls need an STA thread and this runs on a worker thread, so the call is
            // marshalled to the form's UI thread.
            this.Invoke((MethodInvoker)(() => Clipboard.SetText(mTargetFilePath01)));
        }
       

        /// <summary>
        /// Switches the Windows default printer to the platform's PDF printer while the box is
        /// checked, and back to the remembered printer when it is cleared. Selecting an item in the
        /// combo that exists in its list raises SelectedIndexChanged, which sets the default again
        /// and refreshes the printer labels.
        /// </summary>
        private void chkPrintPdf_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPrintPdf.Checked)
            {
                Console.WriteLine("11111111111111111");
                // Remembers the printer chosen before PDF mode so unchecking can restore it.
                mDefaultPrintName2 = PrinterCbo.SelectedItem.ToString();
                Console.WriteLine("mDefaultPrintName2 " + mDefaultPrintName2);

                SetDefaultPrinter("Microsoft Print to PDF");

                PrinterCbo.SelectedItem = "Microsoft Print to PDF";
            }
            else
            {
                Console.WriteLine("22222222222222222" + mDefaultPrintName2);

                // Restores the printer that was remembered when PDF mode was turned on.
                SetDefaultPrinter(mDefaultPrintName2);
                PrinterCbo.SelectedItem = mDefaultPrintName2;
            }

        }
    }
}
