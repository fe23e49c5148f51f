/*
 * Drives an Edge browser through a tax-site login and a per-row series of menu jobs, using
 * BackgroundWorkers chained through their completion handlers. After the grid is bound, the login
 * worker signs in with the configured ID, password and named certificate. Its completion handler
 * picks the first checked option and starts bgGoMenu, which opens that option's menu and then
 * starts the matching bwOption worker. goNextStep moves on to the next checked option for the same
 * row, or to the next grid row starting again from the lowest checked option, and stops when the
 * rows run out. State passes between workers through the shared fields driver, currentIndex,
 * currentWorkingIndex and isErrorIssued, and delays scale with the configured delay speed.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;
using RestSharp;
using SALibrary;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using DataTable = System.Data.DataTable;
using Screen = System.Windows.Forms.Screen;
using Keys = OpenQA.Selenium.Keys;

namespace LANVITO
{
    public partial class FormJonghap : Form
    {
        /// <summary>
        /// Runs on the UI thread after the load worker finishes, binding the shared table dt and
        /// positioning on the first row; the label shows the value of the column at mJuminIndex.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                dataGridView1.DataSource = dt;

                // Sorting is switched off on every column, so rows keep the order in which they
                // were loaded, because currentIndex walks rows by position.
                dataGridView1.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => {
                    f.SortMode = DataGridViewColumnSortMode.NotSortable;
                });

                currentIndex = 0;

                // Rows[0] throws ArgumentOutOfRangeException when the table is empty, which the
                // catch below turns into a prompt to choose an Excel file.
                lbCurrentCompany.Text = string.Format("{0} {1}", (currentIndex + 1), dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString());

                lbTotal.Text = string.Format("총 거래처 수 : {0}", dataGridView1.Rows.Count);

                lbGridViewOver.Visible = false;

                btnLoadExcel.Enabled = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("엑셀 파일을 설정해 주세요.");
            }
        }

        /// <summary>
        /// Signs in on a worker thread; it sets e.Cancel when no certificate is chosen and sets
        /// isErrorIssued on any exception, and the completion handler checks both before
        /// continuing.
        /// </summary>
        private void backgroundWorkerLOGIN_DoWork(object sender, DoWorkEventArgs e)
        {
            int delaySpeed = AppConfiguration.GetDelaySpeed();

            string userid1 = AppConfiguration.GetAppConfig("userid1");
            string userpw1 = AppConfiguration.GetAppConfig("userpw1");

            string pbid = AppConfiguration.GetAppConfig("pbid");
            string pbpw = AppConfiguration.GetAppConfig("pbpw");

            string userid2 = AppConfiguration.GetAppConfig("userid2");
            string userpw2 = AppConfiguration.GetAppConfig("userpw2");

            // Edge is launched from a fixed install path with the driver found in eddriver_path,
            // and the driver process's console window is hidden.
            var options = new EdgeOptions();
            options.BinaryLocation = "C:\\Program Files (x86)\\Microsoft\\Edge\\Application\\msedge.exe";
            var service = EdgeDriverService.CreateDefaultService(Directory.GetCurrentDirectory(), eddriver_path);
            service.HideCommandPromptWindow = true;
            driver = new EdgeDriver(service, options);

            try
            {

                Screen[] screens = Screen.AllScreens;
                // A primary screen up to 1920 pixels wide gets a maximised window; a wider one
                // gets a 1920x1080 window placed at that screen's top-left corner.
                if (screens[0].Bounds.Width <= 1920)
                {
                    driver.Manage().Window.Maximize();
                }
                else
                {
                    driver.Manage().Window.Position = new Point(screens[0].Bounds.X, screens[0].Bounds.Y);
                    driver.Manage().Window.Size = new Size(1920, 1080);
                }

                driver.Url = "https://www.hometax.go.kr/websquare/websquare.html?w2xPath=/ui/pp/index.xml";

                // Integer math multiplies before dividing, so a delay speed of 10 gives 1000 ms,
                // 15 gives 1500 ms and 5 gives 500 ms.
                Thread.Sleep(1000 * delaySpeed/10);

                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementToBeClickable(By.Id("textbox915"))).Click();
       
                WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

                // The login fields live inside the txppIframe frame, so the driver must switch
                // into it before anchor15 and the ID inputs can be found.
                wait.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));

                Thread.Sleep(3000 * delaySpeed/10);

                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementToBeClickable(By.Id("anchor15"))).Click();

                Thread.Sleep(3000 * delaySpeed/10);
                // If more than one window is open after the click, each pass closes the last
                // handle until one remains; for example, three handles means two closes. The
                // driver then re-enters the frame in the remaining window.
                int wndCount = driver.WindowHandles.Count;
                if (wndCount  > 1)
                {
                    for (int i = 0; i < (wndCount - 1); i++) {
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        driver.Close();
                        Thread.Sleep(1000);
                    }

                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    Thread.Sleep(1000);
                    // ParentFrame leaves the current frame context so that txppIframe is searched
                    // for again from the page.
                    driver.SwitchTo().ParentFrame();

                    wait.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                }

                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementExists(By.Id("iptUserId"))).Clear();
                driver.FindElement(By.Id("iptUserId")).SendKeys(userid1);

                var passwd = driver.FindElement(By.Id("iptUserPw"));
                passwd.Clear();
                passwd.SendKeys(userpw1);

                // anchor25 submits the ID and password; the five-second pause after it is fixed
                // and not scaled by delay speed.
                driver.FindElement(By.Id("anchor25")).Click();

                Thread.Sleep(5000);

                // Certificate selection runs in the dscert frame, whose tabledataTable holds one
                // tr per certificate.
                wait.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("dscert")));

                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementExists(By.Id("tabledataTable")));

                var tableElement = driver.FindElement(By.Id("tabledataTable"));
                var allRows = tableElement.FindElements(By.TagName("tr"));

                // With no configured certificate name, a single-row table is chosen by clicking
                // its first cell; with several rows, the names are only collected for display and
                // the login is cancelled.
                if (pbid.Length == 0)
                {
                    if(allRows.Count == 1)
                    {
                        foreach(var row in allRows)
                        {
                            var cells = row.FindElements(By.TagName("td"));
                            cells[0].Click();
                            break;
                        }
                    }
                    else {
                        ArrayList pbList = new ArrayList();

                        // Each pass reads the currently highlighted cell and presses the down
                        // arrow, so pbList gathers the names in table order, one per tr.
                        for(int i = 0; i< allRows.Count; i++)
                        {
                            var row = tableElement.FindElement(By.ClassName("MLjqui-grid-cell-selected"));

                            pbList.Add(row.Text);
                            Console.WriteLine("--> {0} {1}", i, row.Text);
                            new Actions(driver).SendKeys(Keys.ArrowDown).Perform();
                        }

                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Close();

                        // ShowDialog blocks this worker thread until the list form is closed; the
                        // browser window has already been closed by then.
                        FormPBList formPBList = new FormPBList(pbList);
                        formPBList.ShowDialog();

                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // The configured name must equal the highlighted cell text exactly; the loop
                    // walks down at most allRows.Count times and clicks the first exact match.
                    bool match = false;
                    ArrayList pbList = new ArrayList();

                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementExists(By.ClassName("MLjqui-grid-cell-selected")));

                    // Example: with three rows and pbid equal to the second, pass 0 records a name
                    // and moves down, then pass 1 matches, clicks and stops, leaving two names in
                    // pbList.
                    for (int i=0; i<allRows.Count; i++)
                    {
                        Thread.Sleep(1000 * delaySpeed / 10);

                        var row = tableElement.FindElement(By.ClassName("MLjqui-grid-cell-selected"));

                        pbList.Add(row.Text);

                        if (pbid.Length > 0)
                        {
                            if(pbid.Equals(row.Text))
                            {
                                match = true;
                                row.Click();

                                break;
                            }
                        }

                        new Actions(driver).SendKeys(Keys.ArrowDown).Perform();
                    }

                    // Without a match, every visited name is shown in FormPBList, and e.Cancel
                    // tells the completion handler not to start the menu workers.
                    if (!match)
                    {
                        MessageBox.Show("일치하는 인증서가 없습니다.");
                        driver.Close();

                        FormPBList formPBList = new FormPBList(pbList);
                        formPBList.ShowDialog();

                        e.Cancel = true;
                        return;
                    }
                }

                // The certificate password pbpw goes into input_cert_pw, and btn_confirm_iframe
                // then confirms the selected certificate.
                driver.FindElement(By.Id("input_cert_pw")).SendKeys(pbpw);

                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementExists(By.Id("btn_confirm_iframe"))).Click();


                // 2023-12-19 home tax new system ID, PASSWORD
                if (userid2.Length > 0 && userpw2.Length > 0)
                {
                    // The second login runs only when both userid2 and userpw2 are set; if no
                    // alert appears within the 10-second wait, the timeout reaches the general
                    // catch and sets isErrorIssued.
                    wait.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.AlertIsPresent());

                    //Switch to the alert
                    var alert = driver.SwitchTo().Alert();

                    //You can accept the alert using Accept
                    alert.Accept();
                    Thread.Sleep(1000);
                    // After the alert is accepted, the driver moves to the newest window and its
                    // top frame, then into txppIframe, where input1, input2 and trigger41 take the
                    // second ID and password.
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    driver.SwitchTo().ParentFrame();
                    Thread.Sleep(1000 * delaySpeed / 10);

                    wait.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));

                    new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementExists(By.Id("input1"))).Clear();
                    driver.FindElement(By.Id("input1")).SendKeys(userid2);

                    var passwd2 = driver.FindElement(By.Id("input2"));
                    passwd2.Clear();
                    passwd2.SendKeys(userpw2);

                    driver.FindElement(By.Id("trigger41")).Click();
                }

                // The same extra-window cleanup used after anchor15 runs again, leaving the driver
                // inside txppIframe of the one remaining window.
                Thread.Sleep(3000);
                wndCount = driver.WindowHandles.Count;
                if (wndCount > 1)
                {
                    for (int i = 0; i < (wndCount - 1); i++)
                    {
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        driver.Close();
                        Thread.Sleep(1000);
                    }

                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                    Thread.Sleep(1000);
                    driver.SwitchTo().ParentFrame();


                    wait.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                }

            }
            catch (OpenQA.Selenium.ElementNotInteractableException osex)
            {
                // Both handlers log the exception and set isErrorIssued; the browser is not closed
                // here.
                System.Console.WriteLine("osex ==>>" + osex.ToString());
                isErrorIssued = true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("ex ==>>" + ex.ToString());
                isErrorIssued = true;
            }
        }

        /// <summary>
        /// Continues on the UI thread only after a login that was neither cancelled nor failed.
        /// </summary>
        private void backgroundWorkerLOGIN_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // No certificate matched, or the login failed and the timer will start it again.
            if (e.Cancelled || isErrorIssued)
            {
                return;
            }

            // A goMenu value of 100 starts the separate bgwHometaxNapbuseo job instead of the
            // option chain.
            if (goMenu == 100)
            {
                bgwHometaxNapbuseo.RunWorkerAsync();

                return;
            }

            // The lowest checked option becomes currentWorkingIndex, so checking options 2 and 3
            // gives 2, and bgGoMenu then opens its menu.
            if (chkOption01.Checked)
            {
                currentWorkingIndex = 1;

                bgGoMenu.RunWorkerAsync();
            }else if (chkOption02.Checked)
            {
                currentWorkingIndex = 2;

                bgGoMenu.RunWorkerAsync();
            }else if (chkOption03.Checked)
            {
                currentWorkingIndex = 3;

                bgGoMenu.RunWorkerAsync();
            }else
                MessageBox.Show("ERROR");
        }

        /// <summary>
        /// When chkPrintPdf is checked, builds the PDF path for the current grid row, stores it in
        /// mTargetFilePath01 and copies it to the clipboard; otherwise it only waits three scaled
        /// seconds.
        /// </summary>
        private void makeFolderJobNClipBoard(string stepName)
        {
            // An empty delayspeed setting means 10, as in the login and menu workers.
            int delaySpeed = AppConfiguration.GetDelaySpeed();

            if (chkPrintPdf.Checked)
            {
                string companyDir = AppConfiguration.GetAppConfig("userid1");
                // The folder chain is mTargetPathStep1, then the trimmed userid1 setting, then a
                // fixed subfolder, then one folder per row named from the owner and mJuminIndex
                // columns; each level is created when it is absent.
                string companyPath = mTargetPathStep1 + @"\" + companyDir.Trim();
                if (!Directory.Exists(companyPath))
                {
                    Directory.CreateDirectory(companyPath);
                }

                string subDir = companyPath + @"\대표자명별";
                if (!Directory.Exists(subDir))
                {
                    Directory.CreateDirectory(subDir);
                }

                // Spaces in the mJuminIndex value become underscores before SAUtil.ReplaceFileName
                // is applied, so owner Kim and value A B give Kim_ followed by that call's result
                // for A_B.
                string dirName = dataGridView1.Rows[currentIndex].Cells[mOwnerIndex].Value.ToString().Trim() + "_" + SAUtil.ReplaceFileName(dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString().Replace(" ", "_"));
                string subDir2 = subDir + @"\" + dirName;
                if (!Directory.Exists(subDir2))
                {
                    Directory.CreateDirectory(subDir2);
                }

                mTargetFilePath01 = subDir2 + @"\" + stepName + ".pdf";

                Thread.Sleep(1000 * delaySpeed/10);

                // WinForms clipboard access needs the STA UI thread, so the call is marshalled
                // through Invoke from this worker.
                this.Invoke(new MethodInvoker(delegate ()
                {
                    Clipboard.SetText(mTargetFilePath01);
                }));

                Thread.Sleep(1000 * delaySpeed/10);

                // Any existing file at the path is deleted, and mTargetFilePath01 then takes
                // SAUtil.NextAvailableFilename of it; the clipboard keeps the path set above.
                if (File.Exists(mTargetFilePath01))
                {
                    File.Delete(mTargetFilePath01);
                    mTargetFilePath01 = SAUtil.NextAvailableFilename(mTargetFilePath01);
                }
            }else
                Thread.Sleep(3000 * delaySpeed/10);
        }

        /// <summary>
        /// Chooses what runs after option currentStep finishes: the next checked option for the
        /// same row, or, when none is left, the next grid row starting from the first checked
        /// option. It then reopens the menu and starts that option's worker.
        /// </summary>
        private void goNextStep(int currentStep)
        {
            int delaySpeed = AppConfiguration.GetDelaySpeed();

            int rtnStep = 0;

            previousWorkingIndex = currentWorkingIndex;

            // matchStep[0..2] mirror the three option checkboxes, so step n is enabled when
            // matchStep[n - 1] is true.
            bool[] matchStep = new bool[3];

            if (chkOption01.Checked)
                matchStep[0] = true;

            if (chkOption02.Checked)
                matchStep[1] = true;

            if (chkOption03.Checked)
                matchStep[2] = true;


            // Scans only the steps above currentStep; with options 1 and 3 checked and currentStep
            // 1, step 2 is skipped and rtnStep becomes 3, while currentStep 3 leaves rtnStep at 0.
            for (int i = (currentStep + 1); i <= 3; i++)
            {
                if (matchStep[i - 1])
                {
                    Console.WriteLine("111 rtnStep = {0}", i - 1);
                    rtnStep = (i);
                    break;
                }
            }

            Console.WriteLine("--> currentStep = {0} rtnStep = {1} currentIndex = {2} dataGridView1.Rows.Count = {3}", currentStep, rtnStep, currentIndex, dataGridView1.Rows.Count);

            try
            {

                if (rtnStep >= 0)
                {
                    // An rtnStep of 0 means no later step is checked for this row, so the row
                    // index advances.
                    if (rtnStep == 0)
                    {
                        currentIndex++;
                        // Past the last row, the status label shows the end message and the
                        // browser window is closed, which ends the chain.
                        if (currentIndex >= dataGridView1.Rows.Count)
                        {
                            lbStatus02.Invoke(new MethodInvoker(delegate ()
                            {
                                lbStatus02.Text = "출력종료";
                            }));

                            driver.Close();

                            return;
                        }


                        lbCurrentCompany.Invoke(new MethodInvoker(delegate ()
                        {
                            lbCurrentCompany.Text = string.Format("{0} {1} {2}", (currentIndex + 1), dataGridView1.Rows[currentIndex].Cells[mOwnerIndex].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString());
                        }));

                        dataGridView1.Invoke(new MethodInvoker(delegate ()
                        {
                            dataGridView1.Rows[currentIndex].Selected = true;
                        }));
                        dataGridView1.Rows[currentIndex].Selected = true;
                        dataGridView1.FirstDisplayedScrollingRowIndex = currentIndex;

                        // For the new row, the search restarts from step 1 up to currentStep; with
                        // options 1 and 3 checked and currentStep 3 this gives rtnStep 1, and with
                        // only option 3 checked it gives 3 again.
                        for (int i = 0; i < currentStep; i++)
                        {
                            if (matchStep[i])
                            {
                                Console.WriteLine("222 currentStep = {0} {1}", i, currentStep);
                                rtnStep = (i + 1);
                                break;
                            }
                        }
                    }

                    // After the reload, the driver switches into txppIframe again before the
                    // submenu is clicked.
                    driver.Navigate().Refresh();

                    Thread.Sleep(1000 * delaySpeed/10);
                    currentWorkingIndex = rtnStep;

                    Console.WriteLine("==> previousWorkingIndex {0}   currentWorkingIndex {1}", previousWorkingIndex, currentWorkingIndex);

                    Thread.Sleep(5000 * delaySpeed/10);

                    driver.SwitchTo().Frame("txppIframe");

                    Thread.Sleep(1000 * delaySpeed/10);

                    // Each case clicks the submenu id for its step and starts the matching
                    // bwOption worker; these ids are the same ones bgGoMenu_DoWork uses.
                    switch (rtnStep)
                    {
                        case 1:
                            Console.WriteLine("step 1");
                            driver.FindElement(By.Id("sub_a_0601200000")).Click();   //2023-12-21 월별납부내역조회
                            Thread.Sleep(1000 * delaySpeed / 10);

                            bwOption01.RunWorkerAsync();
                            break;
                        case 2:
                            Console.WriteLine("step 2");
                            driver.FindElement(By.Id("sub_a_0601190000")).Click();     // 2022-11-30   리스트형태 출력
                            Thread.Sleep(1000 * delaySpeed/10);

                            bwOption02.RunWorkerAsync();
                            break;
                        case 3:
                            Console.WriteLine("step 3");
                            driver.FindElement(By.Id("sub_a_0602160000")).Click();     //2024-11-10   원천세 부분별 납부내역 조회
                            Thread.Sleep(1000 * delaySpeed / 10);

                            bwOption03.RunWorkerAsync();   
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    Console.WriteLine("looping same routine = {0}", rtnStep);

                    Console.WriteLine("currentStep = {0}", currentStep);
                    currentIndex++;
                    if (currentIndex >= dataGridView1.Rows.Count)
                    {
                        lbStatus02.Invoke(new MethodInvoker(delegate ()
                        {
                            lbStatus02.Text = "출력종료";
                        }));

                        driver.Close();

                        return;
                    }

                    lbCurrentCompany.Invoke(new MethodInvoker(delegate ()
                    {
                        lbCurrentCompany.Text = string.Format("{0} {1} {2}", (currentIndex + 1), dataGridView1.Rows[currentIndex].Cells[mOwnerIndex].Value.ToString(), dataGridView1.Rows[currentIndex].Cells[mCompanyNoIndex].Value.ToString());
                    }));

                    dataGridView1.Invoke(new MethodInvoker(delegate ()
                    {
                        dataGridView1.Rows[currentIndex].Selected = true;
                    }));


                    Thread.Sleep(1000 * delaySpeed/10);

                    switch (currentStep)
                    {
                        case 1:
                            Console.WriteLine("step 1");
                            bwOption01.RunWorkerAsync();
                            break;
                        case 2:
                            Console.WriteLine("step 2");
                            bwOption02.RunWorkerAsync();
                            break;
                        case 3:
                            Console.WriteLine("step 2");
                            bwOption03.RunWorkerAsync();
                            break;

                        default:
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception itself is dropped, and only isErrorIssued records the failure.
                isErrorIssued = true;
            }
        }

        /// <summary>
        /// Runs once after login: steps out to the parent frame, clicks the top-level menu
        /// textbox81212964, then enters txppIframe and clicks the submenu for currentWorkingIndex
        /// while that option is still checked.
        /// </summary>
        private void bgGoMenu_DoWork(object sender, DoWorkEventArgs e)
        {
            int delaySpeed = AppConfiguration.GetDelaySpeed();

            try
            {
                Thread.Sleep(3000 * delaySpeed/10);
                driver.SwitchTo().ParentFrame();
                Thread.Sleep(3000 * delaySpeed/10);

                // This click happens outside txppIframe, which is why ParentFrame is called first.
                driver.FindElement(By.Id("textbox81212964")).Click();

                switch (currentWorkingIndex)
                {
                    case 1:
                        if (chkOption01.Checked)
                        {
                            driver.SwitchTo().Frame("txppIframe");
                            Thread.Sleep(3000 * delaySpeed / 10);
                            driver.FindElement(By.Id("sub_a_0601200000")).Click();   //2023-12-21 월별납부내역조회
                        }
                        break;
                    case 2:
                        if (chkOption02.Checked)
                        {
                            driver.SwitchTo().Frame("txppIframe");
                            Thread.Sleep(3000 * delaySpeed/10);
                            driver.FindElement(By.Id("sub_a_0601190000")).Click();     // 2022-11-30   리스트형태 출력
                        }
                        break;
                    case 3:
                        if (chkOption03.Checked)
                        {
                            driver.SwitchTo().Frame("txppIframe");
                            Thread.Sleep(3000 * delaySpeed / 10);
                            driver.FindElement(By.Id("sub_a_0602160000")).Click();     //2024-11-10   원천세 부분별 납부내역 조회
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                isErrorIssued = true;
            }
        }

        /// <summary>
        /// Starts the bwOption worker for currentWorkingIndex only when no error was flagged and
        /// that option is still checked.
        /// </summary>
        private void bgGoMenu_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!isErrorIssued)
            {
                switch (currentWorkingIndex)
                {
                    case 1:
                        if (chkOption01.Checked)
                        {
                            bwOption01.RunWorkerAsync();

                        }
                        break;
                    case 2:
                        if (chkOption02.Checked)
                        {
                            bwOption02.RunWorkerAsync();

                        }
                        break;
                    case 3:
                        if (chkOption03.Checked)
                        {
                            bwOption03.RunWorkerAsync();
                        }
                        break;
                }
            }
        }
    }
}
