/*
 * Automates a print dialog by clicking screen positions and matching button images, restarts a
 * failed run from a timer, builds an Excel sheet from saved JSON files, and walks a paged web
 * grid, opening and printing each row's receipt. The receipt walk and PrintRoutine2 exchange data
 * through the clipboard: a target path is placed there, and Ctrl+V pastes it into the save dialog
 * when PDF output is on. timer1_Tick reads isErrorIssued, currentIndex and the ErrorStartIndex
 * pair to decide whether to retry the same grid row or move past it. Excel runs through COM on a
 * background worker, and its finally block closes the workbook and quits Excel.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.IO;
using SALibrary;
using PDFtoImage;
using Newtonsoft.Json;
using OpenQA.Selenium;
using LANVITO.Models;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace LANVITO
{
    public partial class FormJonghap : Form
    {
        /// <summary>
        /// Works only through mouse clicks, keystrokes and screenshots, so the page to print must
        /// be in front on the primary screen. A button that is not found shows up only as a
        /// non-positive coordinate from the image search.
        /// </summary>
        private void PrintRoutine2()
        {
            if (chkPrintPdf.Checked)
            {
                // The printer is switched before Ctrl+P, so the dialog opens with it already
                // selected.
                SetDefaultPrinter("Microsoft Print to PDF");
            }

            int delayspeed = AppConfiguration.GetDelaySpeed();
            // Every wait here is base milliseconds × delayspeed × 0.1, so delayspeed 10 keeps the
            // base and 20 doubles it (3000 × 20 × 0.1 = 6000 ms). An empty setting means 10; one
            // that is not a number throws.
            Thread.Sleep((int)(3000 * delayspeed * 0.1));

            //화면 중앙 위치를 클릭해줌.
            WindowHandleHelper.ClickPosition(960, 540);
            // 960,540 is the centre of a 1920×1080 screen; other resolutions click elsewhere.
            Thread.Sleep((int)(1000 * delayspeed * 0.1));

            WindowHandleHelper.ClickPosition(960, 540);
            Thread.Sleep((int)(1000 * delayspeed * 0.1));

            WindowHandleHelper.CtrlP();
            // The wait lets the print dialog finish drawing before the screenshot is taken.
            Thread.Sleep((int)(3000 * delayspeed * 0.1));

            //프린트 창 화면 캡처
            Bitmap targettingBMP = ImageUtil.ScreenCaptureToBmp(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);
            Thread.Sleep((int)(1000 * delayspeed * 0.1));

            string targetFilePath = Directory.GetCurrentDirectory() + "\\images\\homtax_twoside_print.png";
            // The match needs 0.95 similarity. A zero or negative coordinate in either item is
            // treated as not found by the test below.
            Tuple<int, int> foundImagePos = ImageUtil.FindPositionFromBitmap3(targettingBMP, targetFilePath, 0.95);

            if (foundImagePos.Item1 > 0 && foundImagePos.Item2 > 0)
            {
                Console.WriteLine("Print Step 3 111");
                WindowHandleHelper.ClickPosition(foundImagePos.Item1, foundImagePos.Item2);
                Thread.Sleep((int)(1000 * delayspeed * 0.1));

                // The old capture is disposed before the variable is reassigned, because the later
                // search and dispose only reach the newest bitmap.
                targettingBMP.Dispose();
                // The screen is captured again after the click, so the second search sees the
                // dialog in its changed state.
                targettingBMP = ImageUtil.ScreenCaptureToBmp(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);
                targetFilePath = Directory.GetCurrentDirectory() + "\\images\\hometax_print_03_02.png";
                Tuple<int, int> foundImagePos2 = ImageUtil.FindPositionFromBitmap3(targettingBMP, targetFilePath, 0.95);
                // The click target is offset from the two-sided button: 180 px above it when the
                // second image is found above, otherwise 30 px below.
                if (foundImagePos2.Item2 > 0 && foundImagePos2.Item2 < foundImagePos.Item2)
                {
                    WindowHandleHelper.ClickPosition(foundImagePos.Item1, foundImagePos.Item2 - 180);
                }
                else
                {
                    WindowHandleHelper.ClickPosition(foundImagePos.Item1, foundImagePos.Item2 + 30);
                }

                if (chkPrintPdf.Checked)
                {
                    Thread.Sleep((int)(3000 * delayspeed * 0.1));
                    //PICTURE TO PDF
                    WindowHandleHelper.CtrlV();
                    Thread.Sleep((int)(5000 * delayspeed * 0.1));

                    // Overwrites mTargetFilePath02 with mTargetFilePath01, but only if the source
                    // exists at this moment.
                    if (File.Exists(mTargetFilePath01))
                    {
                        File.Copy(mTargetFilePath01, mTargetFilePath02, true);
                    }

                    Thread.Sleep((int)(1000 * delayspeed * 0.1));

                }
                else
                {
                    //프린트창이 닫힐 때까지 대기
                    Thread.Sleep((int)(5000 * delayspeed * 0.1));
                }

            }

            // This search runs whether or not the first button was found. It uses the capture from
            // before the first click, or the one taken after it, never a newer screen. Its 0.90
            // threshold is looser than the first.
            targetFilePath = Directory.GetCurrentDirectory() + "\\images\\hometax_print_03.png";
            foundImagePos = ImageUtil.FindPositionFromBitmap3(targettingBMP, targetFilePath, 0.90);
            // Last use of the capture. Every path through the method disposes it here.
            targettingBMP.Dispose();
            
            if (foundImagePos.Item1 > 0 && foundImagePos.Item2 > 0)
            {
                Thread.Sleep((int)(1000 * delayspeed * 0.1));
                WindowHandleHelper.ClickPosition(foundImagePos.Item1, foundImagePos.Item2);
                if (chkPrintPdf.Checked)
                {
                    // If the file already exists, one extra delay step is added before pasting.
                    if (File.Exists(mTargetFilePath01))
                    {
                        Thread.Sleep((int)(1000 * delayspeed * 0.1));
                    }

                    Thread.Sleep((int)(3000 * delayspeed * 0.1));
                    WindowHandleHelper.CtrlV();
                    Thread.Sleep((int)(3000 * delayspeed * 0.1));
                    if (File.Exists(mTargetFilePath01))
                    {
                        File.Copy(mTargetFilePath01, mTargetFilePath02, true);
                    }

                    Thread.Sleep((int)(1000 * delayspeed * 0.1));
                }
                else
                {
                    Thread.Sleep((int)(5000 * delayspeed * 0.1));
                    //프린트창이 닫힐 때까지 대기
                }
            }
            else
            {
                // The message box blocks until it is closed. Only then is Escape sent to dismiss
                // the dialog that is still open.
                MessageBox.Show("프린터 버튼을 찾지 못하였습니다.");
                WindowHandleHelper.SendESC();
                Thread.Sleep((int)(3000 * delayspeed * 0.1));
            }
        }

        /// <summary>
        /// Acts only when an error flag is set and auto-restart is checked. Otherwise a tick just
        /// logs the time.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Console.WriteLine("Timer ~~~~~~~~~~" + DateTime.Now.ToString());

            if (isErrorIssued)
            {
                // The flag is cleared first, so one reported error leads to at most one restart
                // attempt.
                isErrorIssued = false;
                if (chkAutoReStart.Checked)
                {
                    // The window count is read once, and the loop closes that many windows, always
                    // the last handle in the list.
                    int windowCount = driver.WindowHandles.Count;

                    if (windowCount > 0)
                    {
                        for (int i = 0; i < windowCount; i++)
                        {
                            //드라이버를 탭에 포커스
                            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                            driver.Close();
                            Thread.Sleep(800);
                        }
                        Thread.Sleep(3000);

                        //동일한 위치에서 오류가 반복될 경우 다음 행으로 넘어가도록 처리
                        if(ErrorStartIndexPre > 0 && ErrorStartIndexPre == ErrorStartIndex) 
                        {
                            ErrorStartIndexPre = 0;
                            ErrorStartIndex = 0;
                            currentIndex++;
                            // Past the last row the run ends, as goNextStep ends it.
                            if (currentIndex >= dataGridView1.Rows.Count)
                            {
                                lbStatus02.Text = "출력종료";
                                return;
                            }
                            // Selecting the row marks in the grid where the restarted run
                            // continues.
                            dataGridView1.Rows[currentIndex].Selected = true;
                        }
                        else
                        {
                            ErrorStartIndexPre = ErrorStartIndex;
                            ErrorStartIndex = currentIndex;
                        }

                        // RunWorkerAsync throws if the login worker is still busy.
                        backgroundWorkerLOGIN.RunWorkerAsync();
                    }
                }
            }

        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            //종합소득세 폴더 열기
            System.Diagnostics.Process.Start("explorer.exe", cytevel_appfolder + "\\종합소득세");
        }

        private void btnMakeExcel_Click(object sender, EventArgs e)
        {
            // Pressing the button again while the worker is still running throws, because
            // RunWorkerAsync rejects a busy worker.
            bgwMakeExcel.RunWorkerAsync();
        }

        /// <summary>
        /// Each .json file becomes one sheet row below a header row, so the sheet has files+1 rows.
        /// </summary>
        private void bgwMakeExcel_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs before the try. A missing folder throws here, before Excel starts, and is
            // reported only through the completed event's Error, which is not read.
            String[] files = Directory.GetFiles(mTargetPathStep2 + "\\안내문정보1\\", @"*.json");
            var xlApp = new Microsoft.Office.Interop.Excel.Application();
            var xlWorkbook = xlApp.Workbooks.Add(true);
            var xlWorkSheet = (xlWorkbook.Sheets[1] as Excel.Worksheet);
            // The timestamp goes down to the second, so separate runs do not overwrite each
            // other's files.
            String filename = mTargetPathStep2 + "\\종합소득세안내문리스트" +System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".xlsx";

            try
            {
                // 32 columns map to A through AF, because AF is column 26+6 = 32.
                string[,] myAr = new string[files.Length + 1, 32];

                myAr[0, 0] = "성명";
                myAr[0, 1] = "주민번호";
                myAr[0, 2] = "생년월일";
                myAr[0, 3] = "신고안내유형";
                myAr[0, 4] = "ARS 개별인증번호";
                myAr[0, 5] = "기장의무구분";
                myAr[0, 6] = "추계신고시적용경비율";
                myAr[0, 7] = "납부기한직권연장여부";
                myAr[0, 8] = "수입 총계";
                myAr[0, 9] = "이자";
                myAr[0, 10] = "배당";
                myAr[0, 11] = "근로단일";
                myAr[0, 12] = "근로복수";
                myAr[0, 13] = "연금";
                myAr[0, 14] = "기타";
                myAr[0, 15] = "종교인기타소득유무";
                myAr[0, 16] = " 2천만원 이하 주택임대수입금액";
                myAr[0, 17] = "중간예납세액";
                myAr[0, 18] = "원천징수세액(인적용역 사업소득)";
                myAr[0, 19] = "국민연금보험료";
                myAr[0, 20] = "개인연금저축";
                myAr[0, 21] = "소기업소상공인공제부금(노란우산공제)";
                myAr[0, 22] = "퇴직연금세액공제";
                myAr[0, 23] = "연금계좌세액공제";
                myAr[0, 24] = "무신고 또는 무기장가산세";
                myAr[0, 25] = "(세금)계산서관련 보고불성실";
                myAr[0, 26] = "현금영수증미가맹";
                myAr[0, 27] = "현금영수증미발급";
                myAr[0, 28] = "현금영수증발급거부";
                myAr[0, 29] = "신용카드발급거부";
                myAr[0, 30] = "사업장현황신고불성실";
                myAr[0, 31] = "사업용계좌미신고";

                for (int i = 0; i < files.Length; i++)
                {
                    String dat = File.ReadAllText(files[i]);
                    // A file holding the JSON literal null gives a null item, and the next line
                    // then throws into the catch.
                    JonghapItem item = JsonConvert.DeserializeObject<JonghapItem>(dat);
                    myAr[i+1, 0] = item.Data01;
                    myAr[i+1, 1] = item.Jumin;
                    myAr[i+1, 2] = item.Data02;
                    myAr[i+1, 3] = item.Data03;
                    myAr[i+1, 4] = item.Data04;
                    myAr[i+1, 5] = item.Data05;
                    myAr[i+1, 6] = item.Data06;
                    myAr[i+1, 7] = item.Data07;
                    // The unit text is removed from amounts. A null property throws here, which
                    // abandons the whole sheet without saving.
                    myAr[i+1, 8] = item.SuipTotal.Replace("원","").Trim();
                    myAr[i+1, 9] = item.TaSodeok01;
                    myAr[i+1, 10] = item.TaSodeok02;
                    myAr[i+1, 11] = item.TaSodeok03;
                    myAr[i+1, 12] = item.TaSodeok04;
                    myAr[i+1, 13] = item.TaSodeok05;
                    myAr[i+1, 14] = item.TaSodeok06;
                    myAr[i+1, 15] = item.TaSodeok07;
                    myAr[i+1, 16] = item.TaSodeok08;
                    // Only the exact text "(0) 원" is stripped from this field; any other text
                    // stays as it is.
                    myAr[i+1, 17] = item.Gongje01.Replace("(0) 원", "").Trim();
                    myAr[i+1, 18] = item.Gongje02.Replace("원", "").Trim();
                    myAr[i+1, 19] = item.Gongje03.Replace("원", "").Trim();
                    myAr[i+1, 20] = item.Gongje04.Replace("원", "").Trim();
                    myAr[i+1, 21] = item.Gongje05.Replace("원", "").Trim();
                    myAr[i+1, 22] = item.Gongje06.Replace("원", "").Trim();
                    myAr[i+1, 23] = item.Gongje07.Replace("원", "").Trim();
                    myAr[i+1, 24] = item.Gasanse01;
                    myAr[i+1, 25] = item.Gasanse02;
                    myAr[i+1, 26] = item.Gasanse03;
                    myAr[i+1, 27] = item.Gasanse04;
                    myAr[i+1, 28] = item.Gasanse05;
                    myAr[i+1, 29] = item.Gasanse06;
                    myAr[i+1, 30] = item.Gasanse07;
                    myAr[i+1, 31] = item.Gasanse08;
                }

                // With 3 files this gives A1:AF4, which matches the array's 4×32 shape exactly.
                string range = string.Format("A1:AF{0}", 1+files.Length);
                // One Value2 assignment writes the whole 2D array in a single COM call, instead of
                // one call per cell.
                xlWorkSheet.Range[ range ].Value2 = myAr;

                xlWorkSheet.Columns.AutoFit();
                xlWorkbook.SaveAs(filename);
            }
            catch (Exception ex)
            {
                // The error is shown from the worker thread, and no file is saved.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The workbook is closed without saving because SaveAs has already written it.
                // This runs even on failure, so no Excel process is left open.
                xlWorkbook.Close(SaveChanges: false);
                xlApp.Quit();
            }
        }

        private void bgwMakeExcel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Shown whether the worker saved a file or failed.
            MessageBox.Show("END");
        }

        private void btnNapbuseo_Click(object sender, EventArgs e)
        {
            // With PDF output on, the current default printer is remembered before switching.
            // Without it, the remembered printer, if any, is restored.
            if (chkPrintPdf.Checked && !lblDefaultPrinter.Text.Equals("Microsoft Print to PDF"))
            {
                mPreviousPrinterName = lblDefaultPrinter.Text;
                ChangeDefaultPrinter("Microsoft Print to PDF");
            }
            else if (!chkPrintPdf.Checked && mPreviousPrinterName.Length > 0)
            {
                ChangeDefaultPrinter(mPreviousPrinterName);
            }
            // goMenu is set before the worker starts, so the login worker runs with this value.
            goMenu = 100;
            backgroundWorkerLOGIN.RunWorkerAsync();
        }

        /// <summary>
        /// Navigates by fixed element ids, switches the grid to 20 rows per page, reads the total
        /// count, then walks every page. It clicks and prints each row's receipt.
        /// </summary>
        private void bgwHometaxNapbuseo_DoWork(object sender, DoWorkEventArgs e)
        {
            int iDelaySpeed = AppConfiguration.GetDelaySpeed();

            try
            {
                var wait = new OpenQA.Selenium.Support.UI.WebDriverWait(driver, TimeSpan.FromSeconds(10));

                // Returning to the parent frame first lets the top menu id be found outside the
                // iframe. The code then switches into txppIframe for the submenu.
                driver.SwitchTo().ParentFrame();
                //Menus
                OpenQA.Selenium.Support.UI.WebDriverWait wait20 = new OpenQA.Selenium.Support.UI.WebDriverWait(driver, TimeSpan.FromSeconds(20));

                wait20.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementToBeClickable(OpenQA.Selenium.By.Id("textbox81212962"))).Click();
                driver.SwitchTo().Frame("txppIframe");

                wait20.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementToBeClickable(OpenQA.Selenium.By.Id("sub_a_0405040000")))
                    .Click();


                wait20.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementToBeClickable(OpenQA.Selenium.By.Id("tabControl1_UTERNAAZ11_tab_tabs2_UTERNAAZ11")))
                    .Click();

                IWebElement searchButton = driver.FindElement(OpenQA.Selenium.By.Id("trigger70_UTERNAAZ31"));
                searchButton.Click();
                // The search raises an alert, and it must be accepted before the page can be used
                // again.
                wait.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.AlertIsPresent());

                driver.SwitchTo().Alert().Accept();

                driver.FindElement(OpenQA.Selenium.By.Id("edtGrdRowNum")).SendKeys("20개씩 보기" + OpenQA.Selenium.Keys.Enter);

                // Searching again reloads the grid with the 20-per-page setting just entered.
                searchButton.Click();
                wait.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.AlertIsPresent());

                driver.SwitchTo().Alert().Accept();
                Thread.Sleep((int)(1000 * iDelaySpeed * 0.1));

                // A fixed extra second that does not scale with the delay setting.
                Thread.Sleep(1000);

                // 총건수 확인 

                try
                {
                    // A timeout here is ignored, and the FindElement below then throws, which ends
                    // the walk in the outer catch.
                    wait20.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementExists(OpenQA.Selenium.By.Id("textbox1580_UTERNAAZ31")));
                }
                catch (Exception)
                {

                }
                String totalRowsText = driver.FindElement(OpenQA.Selenium.By.Id("textbox1580_UTERNAAZ31")).GetAttribute("textContent");
                Console.WriteLine("Total Rows :: {0}", totalRowsText);

                // Int32.Parse throws on empty text or text with separators such as "1,234". Zero
                // rows give zero pages, so the loop does not run.
                int totalRows = Int32.Parse(totalRowsText);
                // Rounded up, so 45 rows gives 3 pages and 40 gives 2. The divisor must match the
                // 20-per-page view chosen above.
                int totalPages = (totalRows + 19) / 20;
                Console.WriteLine("Total Page :: {0}", totalPages);

                IWebElement tbody = driver.FindElement(OpenQA.Selenium.By.Id("ttirnam101DVOListDes_body_tbody"));

                for (int page = 0; page < totalPages; page++)
                {
                    // Rows are read again on each page, after the grid has changed.
                    var rowsElements = tbody.FindElements(OpenQA.Selenium.By.TagName("tr"));
                    Console.WriteLine("rowselements {0}", rowsElements.Count);

                    for (int j = 0; j < rowsElements.Count; j++)
                    {
                        var tdelements = rowsElements[j].FindElements(OpenQA.Selenium.By.TagName("td"));

                        // Opens the row's receipt (its cell 6) and prints it; as PDF it is saved
                        // under the row's name and resident number in the receipts folder.
                        if (chkPrintPdf.Checked)
                        {
                            // Cells 2 and 3 form the file name. The clipboard is set through
                            // Invoke because clipboard calls need the UI thread, not the worker
                            // thread.
                            string receiptPath = mPathHomeTaxJonhap_jeobsu + @"\" + SAUtil.ReplaceFileName(tdelements[2].Text + "_" + tdelements[3].Text) + ".pdf";
                            this.Invoke(new MethodInvoker(delegate () { Clipboard.SetText(receiptPath); }));
                        }
                        tdelements[6].Click();
                        PrintRoutine();
                    }

                    // No navigation after the last page, e.g. with 3 pages only indexes 0 and 1
                    // move on.
                    if (page < (totalPages - 1))
                    {
                        // Page ids start at 1, so after page index 0, the first page, the next id
                        // is pglNavi5_page_2.
                        string pageId = String.Format("pglNavi5_page_{0}", page + 2);
                        wait20.Until(SeleniumExtras.WaitHelpers.ExpectedConditions.ElementExists(OpenQA.Selenium.By.Id(pageId))).Click();
                        Thread.Sleep((int)(2000 * iDelaySpeed * 0.1));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the whole walk, and it is logged only to the console.
                Console.WriteLine(ex.ToString());
            }

            return;
        }

        private void bgwHometaxNapbuseo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if there is one, before the base form
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
