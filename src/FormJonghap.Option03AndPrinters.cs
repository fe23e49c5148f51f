/*
 * Automates a browser session through the shared driver to look up the current grid row's person
 * by ID number and save the matching notice. Outcomes are recorded in a target folder under
 * mTargetPathStep2: a PDF, a JSON extract for the F and G notice types, or an empty marker text
 * file. bwOption03_DoWork runs on a BackgroundWorker, sets isErrorIssued on any exception, and
 * bwOption03_RunWorkerCompleted reads that flag to decide whether to call goNextStep(3). The
 * printer helpers fill the printer combo and labels and store the system default printer in
 * mDefaultPrintName. They also tick chkPrintPdf when the default is the PDF printer, and both the
 * worker and PrintRoutine read that box to decide whether to paste a file name with CtrlV.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Support.UI;
using SALibrary;
using SeleniumExtras.WaitHelpers;
using System.Drawing.Printing;
using PrintDocument = System.Drawing.Printing.PrintDocument;
using LANVITO.Models;

namespace LANVITO
{
    public partial class FormJonghap : Form
    {
        /// <summary>
        /// Runs one lookup for the row at currentIndex and ends in one of four states: alert
        /// marker, notice saved (with optional JSON), first-row fallback, or not-found marker. Any
        /// exception, including a bad grid value or a missing element, lands in the outer catch,
        /// which sets isErrorIssued.
        /// </summary>
        private void bwOption03_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                // Every scaled sleep below is base milliseconds × nSpeed × 0.1, so nSpeed 10 keeps
                // the base delay: 3000 × 10 × 0.1 = 3000 ms, while nSpeed 5 gives 1500 ms. The
                // cast truncates any fraction.
                int nSpeed = AppConfiguration.GetDelaySpeed();
                lbStatus02.Invoke((MethodInvoker)(() =>
                {
                    lbStatus02.Text = "130안내문조회";
                }));
                WindowHandleHelper.Mouse_Scroll(200);
                System.Threading.Thread.Sleep((int)(3000 * nSpeed *  0.1));

                // This 10-second wait is reused later for every iframe switch; the button waits
                // create their own 20-second waits.
                var wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

                // Hyphens are stripped so the value splits as 6 + 7 characters. A value shorter
                // than 13 characters makes Substring throw, which the outer catch turns into an
                // error.
                string jumin = dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString().Replace("-", "");

                var textbox1 = driver.FindElement(By.Id("resno1"));
                textbox1.Clear();
                textbox1.SendKeys(jumin.Substring(0, 6));


                var textbox2 = driver.FindElement(By.Id("resno2"));
                textbox2.Clear();
                textbox2.SendKeys(jumin.Substring(6, 7));

                System.Threading.Thread.Sleep((int)(1000 * nSpeed * 0.1));
                driver.FindElement(By.Id("btnSearch")).Click();
                System.Threading.Thread.Sleep((int)(3000 * nSpeed * 0.1));
                // If the search raises an alert, it is accepted, an empty "_미등록" marker file is
                // written, and the method returns. When no alert is open, Selenium throws and the
                // empty catch lets processing continue.
                try
                {
                    driver.SwitchTo().Alert().Accept();

                    InfoResult resultUnregistered = new InfoResult();
                    resultUnregistered.Jumin = dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString();
                    resultUnregistered.Name = dataGridView1.Rows[currentIndex].Cells[mOwnerIndex].Value.ToString();
                    System.IO.File.WriteAllText($"{mTargetPathStep2}\\안내문조회\\{resultUnregistered.Name}_{resultUnregistered.Jumin}_미등록.txt", "");
                    return;
                }
                catch (Exception ee)
                {
                    // skip this
                }
                // The row count bounds the scan below. Zero rows leaves idxYes at -1 and leads to
                // the not-found branch further down.
                int rowCount = driver.FindElements(By.XPath("//table[@id='milDlvList_body_table']/tbody/tr")).Count;
                // Values of idxYes: -1 means no row matched, 0 to 99 is the matching row, and 100
                // means a cell read failed.
                int idxYes = -1;

                // Cell ids follow milDlvList_cell_{row}_{column}. For row 2, for example, the
                // three read cells are milDlvList_cell_2_2, _3 and _4.
                for (int i = 0; i < rowCount; i++)
                {
                    string gikanid = $"milDlvList_cell_{i}_2";
                    string sendid = $"milDlvList_cell_{i}_3";
                    string senddateid = $"milDlvList_cell_{i}_4";

                    try
                    {
                        string gikan = driver.FindElement(By.Id(gikanid)).GetAttribute("textContent");
                        string send = driver.FindElement(By.Id(sendid)).GetAttribute("textContent");
                        string senddate = driver.FindElement(By.Id(senddateid)).GetAttribute("textContent");

                        // The two tests differ only in the month prefix of the date cell. The
                        // first row satisfying either one wins, because both break out of the
                        // loop.
                        if (gikan.StartsWith("종합소득세") &&
                            send.Equals("카카오페이/KT") &&
                            senddate.StartsWith("2023-04"))
                        {
                            idxYes = i;
                            break;
                        }

                        if (gikan.StartsWith("종합소득세") &&
                            send.Equals("카카오페이/KT") &&
                            senddate.StartsWith("2023-05"))
                        {
                            idxYes = i;
                            break;
                        }

                    }
                    catch (System.Exception ee)
                    {
                        // The sentinel 100 fails both "< 100" and "== -1" below, so a read failure
                        // ends in the not-found marker branch.
                        idxYes = 100;
                        break;
                    }
                }

                if (idxYes >= 0 && idxYes < 100)
                {
                    string gikanid = $"milDlvList_cell_{idxYes}_2";
                    string pdfid = $"milDlvList_cell_{idxYes}_6";

                    string gikan_result = driver.FindElement(By.Id(gikanid)).GetAttribute("textContent");

                    // The prefix and suffix text are removed from the type cell, leaving the
                    // letter, so a cell ending in "(F유형)" yields "F". That letter picks the label
                    // and which extraction runs.
                    string pdfname = gikan_result.Replace("종합소득세 확정신고 안내 (", "").Replace("유형)", "");
                    Console.WriteLine(pdfname);
                    driver.FindElement(By.Id(pdfid)).Click();
                    System.Threading.Thread.Sleep((int)(5000 * nSpeed * 0.1));
                    // Clicking the PDF cell opens a new window, and the last handle is taken to be
                    // the newest one.
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

                    InfoResult result = new InfoResult();
                    result.Jumin = dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString();
                    result.Name = dataGridView1.Rows[currentIndex].Cells[mOwnerIndex].Value.ToString();

                    // Letters without a mapping (for example C) get an empty label, which leaves
                    // two adjacent underscores in the file name.
                    string strExtraName = "";
                    if (pdfname.Equals("D"))
                    {
                        strExtraName = "간편기준";
                    }
                    else if (pdfname.Equals("E"))
                    {
                        strExtraName = "단순경비";
                    }
                    else if (pdfname.Equals("F"))
                    {
                        strExtraName = "모두채움납부";
                    }
                    else if (pdfname.Equals("G"))
                    {
                        strExtraName = "모두채움환급";
                    }
                    else if (pdfname.Equals("B"))
                    {
                        strExtraName = "자기조정";
                    }
                    else if (pdfname.Equals("A"))
                    {
                        strExtraName = "외부조정";
                    }
                    else
                    {
                        strExtraName = "";
                    }

                    // Newlines are removed because the cell text can carry them and they would
                    // otherwise end up inside the file name.
                    string pdffile_name = $"{mTargetPathStep2}\\안내문조회\\{pdfname}_{strExtraName}_{result.Name}_{result.Jumin}.pdf".Replace("\n", "");

                    // Clipboard access is marshalled to the UI thread with Invoke; the clipboard
                    // is not set directly from the worker thread.
                    this.Invoke((MethodInvoker)(() =>
                    {
                        Clipboard.SetText(pdffile_name);
                    }));

                    System.Threading.Thread.Sleep((int)(2000 * nSpeed * 0.1));
                    // This is a click at fixed screen coordinates, so it depends on where the
                    // window is placed and how large it is. The sleep that follows is not scaled
                    // by nSpeed.
                    WindowHandleHelper.ClickPosition(1158, 270);
                    System.Threading.Thread.Sleep(2000);
                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

                    System.Threading.Thread.Sleep((int)(2000 * nSpeed * 0.1));

                    // The code waits up to 20 seconds for a button carrying exactly this class
                    // attribute to become clickable. A timeout throws and goes to the outer catch.
                    var element = new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.CssSelector("button[class='c01123 c01154 c01124']")));
                    element.Click();

                    // The path placed on the clipboard above is only pasted when the PDF printer
                    // option is checked; otherwise the code just waits a fixed 5 seconds.
                    if (chkPrintPdf.Checked)
                    {
                        System.Threading.Thread.Sleep((int)(2000 * nSpeed * 0.1));
                        WindowHandleHelper.CtrlV();
                        System.Threading.Thread.Sleep((int)(2000 * nSpeed * 0.1));
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(5000);
                    }

                    driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

                    // A and B stop after the print step. D switches into iframe1 and only logs its
                    // list items, E does nothing, and only F and G write JSON.
                    if (!pdfname.Equals("A") &&
                        !pdfname.Equals("B"))
                    {
                        if (pdfname.Equals("D"))
                        {
                            // The list is found inside iframe1, so the frame switch has to happen
                            // before FindElement. The 10-second wait throws if the frame never
                            // appears.
                            wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("iframe1")));

                            IWebElement ulObject = driver.FindElement(By.CssSelector("div[class='list_num']")).FindElement(By.XPath(".//ul"));
                            var liItemList = ulObject.FindElements(By.XPath(".//li"));

                            for (int i = 0; i < liItemList.Count; i++)
                            {
                                System.Console.WriteLine("xxx {0}", i);
                            }
                        }
                        else if (pdfname.Equals("E"))
                        {
                        }
                        else if (pdfname.Equals("F"))
                        {
                            wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("iframe1")));

                            // PRMT2
                            // PRMT3
                            // PRMT5
                            {
                                // PRMT2, PRMT3 and PRMT5 fill the header fields Tax01, Tax02 and
                                // ARS of the result before the per-row items are read.
                                string AttrValue = driver.FindElement(By.Id("PRMT2")).GetAttribute("textContent");
                                result.Tax01 = AttrValue;
                            }
                            {
                                string AttrValue = driver.FindElement(By.Id("PRMT3")).GetAttribute("textContent");
                                result.Tax02 = AttrValue;
                            }
                            {
                                string AttrValue = driver.FindElement(By.Id("PRMT5")).GetAttribute("textContent");
                                result.ARS = AttrValue;
                            }

                            ArrayList itemArrList = new ArrayList();
                            // The loop reads at most 10 rows and stops early on the first row
                            // whose type cell is empty. Rows read before that point are kept in
                            // order.
                            for (int i = 0; i < 10; i++)
                            {
                                Infoitem item = new Infoitem();

                                int j = i + 1;
                                item.No = j.ToString();

                                {
                                    // The row number is joined with a digit to form the id: for j
                                    // = 1 the reads are PRMT16 to PRMT19, and for j = 2 they are
                                    // PRMT26 to PRMT29.
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j}6")).GetAttribute("textContent");
                                    if (AttrValue.Length == 0)
                                    {
                                        break;
                                    }
                                    item.SType = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j}7")).GetAttribute("textContent");
                                    item.CompanyName = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j}8")).GetAttribute("textContent");
                                    item.CompanyNo = AttrValue;
                                }

                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j}9")).GetAttribute("textContent");
                                    item.Jikeup = AttrValue;
                                }
                                {
                                    // The remaining fields use j + 1 followed by a digit. For j =
                                    // 1 that gives PRMT20 to PRMT24, and for j = 2 it gives PRMT30
                                    // to PRMT34.
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}0")).GetAttribute("textContent");
                                    item.TotalSuip = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}1")).GetAttribute("textContent");
                                    item.Sodeuk = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}2")).GetAttribute("textContent");
                                    item.Woncheonse = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}3")).GetAttribute("textContent");
                                    item.Ucode = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}4")).GetAttribute("textContent");
                                    item.Dansun = AttrValue;
                                }

                                itemArrList.Add(item);
                                Console.WriteLine("2--> {0} {1} {2} {3} {4}", j, item.SType, item.CompanyName, item.CompanyNo, item.Jikeup);
                            }

                            result.ListItem = itemArrList;
                            // The JSON holds the header fields and the ListItem array. Its file
                            // name matches the PDF's name except for the extension, and
                            // WriteAllText overwrites an existing file.
                            string json = JsonConvert.SerializeObject(result);

                            System.IO.File.WriteAllText($"{mTargetPathStep2}\\안내문조회\\{pdfname}_{strExtraName}_{result.Name}_{result.Jumin}.json", json);

                        }
                        else if (pdfname.Equals("G"))
                        {
                            // Type G reads the same header ids as F, but every per-row id is
                            // shifted one digit later: for j = 1 the type cell is PRMT17 and the
                            // last field is PRMT25.
                            wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("iframe1")));
                            // PRMT2
                            // PRMT3
                            // PRMT5
                            {
                                string AttrValue = driver.FindElement(By.Id("PRMT2")).GetAttribute("textContent");
                                result.Tax01 = AttrValue;
                            }
                            {
                                string AttrValue = driver.FindElement(By.Id("PRMT3")).GetAttribute("textContent");
                                result.Tax02 = AttrValue;
                            }
                            {
                                string AttrValue = driver.FindElement(By.Id("PRMT5")).GetAttribute("textContent");
                                result.ARS = AttrValue;
                            }

                            ArrayList itemArrList = new ArrayList();
                            for (int i = 0; i < 10; i++)
                            {
                                Infoitem item = new Infoitem();

                                int j = i + 1;
                                item.No = j.ToString();

                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j}7")).GetAttribute("textContent");
                                    if (AttrValue.Length == 0)
                                    {
                                        break;
                                    }
                                    item.SType = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j}8")).GetAttribute("textContent");
                                    item.CompanyName = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j}9")).GetAttribute("textContent");
                                    item.CompanyNo = AttrValue;
                                }

                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}0")).GetAttribute("textContent");
                                    item.Jikeup = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}1")).GetAttribute("textContent");
                                    item.TotalSuip = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}2")).GetAttribute("textContent");
                                    item.Sodeuk = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}3")).GetAttribute("textContent");
                                    item.Woncheonse = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}4")).GetAttribute("textContent");
                                    item.Ucode = AttrValue;
                                }
                                {
                                    string AttrValue = driver.FindElement(By.Id($"PRMT{j + 1}5")).GetAttribute("textContent");
                                    item.Dansun = AttrValue;
                                }

                                itemArrList.Add(item);
                                Console.WriteLine("1--> {0} {1} {2} {3} {4}", j, item.SType, item.CompanyName, item.CompanyNo, item.Jikeup);
                            }

                            result.ListItem = itemArrList;
                            string json = JsonConvert.SerializeObject(result);

                            System.IO.File.WriteAllText($"{mTargetPathStep2}\\안내문조회\\{pdfname}_{strExtraName}_{result.Name}_{result.Jumin}.json", json);
                        }
                    }

                    System.Threading.Thread.Sleep(1000);
                    // Closes the current (notice) window. The driver is still pointed at the
                    // closed handle until the switch after the branches.
                    driver.Close();
                }
                else if (idxYes == -1 && rowCount > 0)
                {
                    string senddateid = $"milDlvList_cell_0_4";
                    string senddate = driver.FindElement(By.Id(senddateid)).GetAttribute("textContent");

                    // If the first row's date has neither month prefix, nothing is written and
                    // execution goes straight to the frame restoration at the end.
                    if (
                        senddate.StartsWith("2023-04") ||
                        senddate.StartsWith("2023-05")
                        )
                    {
                        InfoResult resultForNormalMail = new InfoResult();
                        resultForNormalMail.Jumin = dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString();
                        resultForNormalMail.Name = dataGridView1.Rows[currentIndex].Cells[mOwnerIndex].Value.ToString();
                        // An empty "_일반우편" marker is written before the PDF is attempted, so the
                        // marker exists even if printing later fails.
                        System.IO.File.WriteAllText($"{mTargetPathStep2}\\안내문조회\\{resultForNormalMail.Name}_{resultForNormalMail.Jumin}_일반우편.txt", "");

                        string m_saveFilename = $"{mTargetPathStep2}\\안내문조회\\{resultForNormalMail.Name}_{resultForNormalMail.Jumin}_일반우편.pdf";

                        this.Invoke((MethodInvoker)(() =>
                        {
                            Clipboard.SetText(m_saveFilename);
                        }));


                        string pdfid = $"milDlvList_cell_{0}_6";
                        driver.FindElement(By.Id(pdfid)).Click();
                        System.Threading.Thread.Sleep((int)(5000 * nSpeed * 0.1));

                        System.Threading.Thread.Sleep((int)(3000 * nSpeed * 0.1));
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //원하는 창으로 전환

                        System.Threading.Thread.Sleep((int)(3000 * nSpeed * 0.1));
                        // Unlike the typed-notice path, this one opens printing with CtrlP instead
                        // of a coordinate click.
                        WindowHandleHelper.CtrlP();
                        System.Threading.Thread.Sleep((int)(5000 * nSpeed * 0.1));
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last()); //원하는 창으로 전환


                        System.Threading.Thread.Sleep(5000);

                        // This uses the same print-dialog button selector and 20-second timeout as
                        // the typed-notice path; the paste or fixed wait that follows also
                        // matches.
                        var element = new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.CssSelector("button[class='c01123 c01154 c01124']")));

                        element.Click();
                        if (chkPrintPdf.Checked)
                        {
                            System.Threading.Thread.Sleep(3000);
                            WindowHandleHelper.CtrlV();
                            System.Threading.Thread.Sleep(2000);
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(5000);
                        }

                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        System.Threading.Thread.Sleep(1000);

                        driver.Close();
                    }
                }
                else
                {
                    // Reached when no rows exist or when a cell read failed (idxYes == 100). It
                    // writes an empty "_조회내역없음" marker and returns without restoring frames.
                    InfoResult resultNotFound = new InfoResult();
                    resultNotFound.Jumin = dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString();
                    resultNotFound.Name = dataGridView1.Rows[currentIndex].Cells[mOwnerIndex].Value.ToString();
                    System.IO.File.WriteAllText($"{mTargetPathStep2}\\안내문조회\\{resultNotFound.Name}_{resultNotFound.Jumin}_조회내역없음.txt", "");
                    return;
                }


                // Returns the driver to the last window and then into txppIframe through the
                // parent frame, so the next lookup finds resno1 in the expected frame.
                System.Threading.Thread.Sleep((int)(1000 * nSpeed * 0.1));
                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                System.Threading.Thread.Sleep((int)(1000 * nSpeed * 0.1));
                driver.SwitchTo().ParentFrame();
                System.Threading.Thread.Sleep((int)(1000 * nSpeed * 0.1));
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                System.Threading.Thread.Sleep((int)(1000 * nSpeed * 0.1));


                System.Console.WriteLine("=============== END =====");

            }
            catch (Exception ee)
            {
                // Only the row index is logged. isErrorIssued stops RunWorkerCompleted from
                // advancing to the next step.
                System.Console.WriteLine("currentidx {0}", currentIndex);
                this.isErrorIssued = true;
                return;
            }
        }

        private void bwOption03_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // isErrorIssued is set only in the DoWork catch here, so a lookup that returned early
            // through a marker branch still advances.
            if (!this.isErrorIssued)
            {
                this.goNextStep(3); // next step
            }
        }



        /// <summary>
        /// Copies the template workbook from the process working directory (a relative path) into
        /// the user's Documents folder, replacing any existing copy, then opens that folder in
        /// Explorer. A missing source file makes File.Copy throw.
        /// </summary>
        private void btnDownloadFile_Click(object sender, EventArgs e)
        {

            string source_filename = "종합소득세_표준양식.xlsx";
            string dest_filename = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + source_filename;

            System.IO.File.Copy(source_filename, dest_filename, true);

            System.Diagnostics.Process.Start(
                    "explorer.exe",
                    System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));

            return;

        }

        #region check printers installed in the system

        /// <summary>
        /// With isFirstTime true, the combo is filled with every installed printer name; with
        /// false, only the labels are refreshed, which avoids adding the names again. It also sets
        /// mDefaultPrintName and derives chkPrintPdf from the resulting default-printer label.
        /// </summary>
        private void GetPrintersInstalled(bool isFirstTime)
        {
            try
            {
                // A new PrintDocument's settings refer to the current default printer, so every
                // value read from pd describes that printer rather than the loop's printer i.
                PrintDocument pd = new PrintDocument();
                //First get the printers
                String strDefaultPrinter = null;

                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    //If its the first time to call the Get method, then fill in the List/Combo Boxes with printers
                    if (isFirstTime)
                    {
                        // Add the printername to the combolist
                        PrinterCbo.Items.Add(PrinterSettings.InstalledPrinters[i]);
                    }

                    // Because pd never changes inside the loop, this yields the default printer's
                    // name whenever at least one printer is installed. With zero printers the loop
                    // does not run and the labels keep their previous text.
                    if (pd.PrinterSettings.IsDefaultPrinter)
                        //Check if its the Default printer
                        strDefaultPrinter = pd.PrinterSettings.PrinterName;
                }

                // mDefaultPrintName is what PrintRoutine restores after temporarily switching to
                // the PDF printer.
                if (strDefaultPrinter != null)
                {
                    mDefaultPrintName = strDefaultPrinter;

                    PrinterCbo.Text = strDefaultPrinter;
                    //Initialise the Page setup controls with the default printer settings.
                    lblDefaultPrinter.Text = PrinterCbo.Text;
                    lblNoOfCopy.Text = pd.DefaultPageSettings.PrinterSettings.Copies.ToString();
                    lblPaperSize.Text = pd.DefaultPageSettings.PaperSize.PaperName;
                    lblResolution.Text = pd.DefaultPageSettings.PrinterResolution.ToString();
                    if (pd.DefaultPageSettings.Landscape)
                    {
                        lblOrientation.Text = "LandScape";
                    }
                    else
                    {
                        lblOrientation.Text = "Portrait";
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
            }

            // This runs even after an exception above, so chkPrintPdf always follows whatever text
            // lblDefaultPrinter holds.
            if (lblDefaultPrinter.Text.Equals("Microsoft Print to PDF"))
            {
                chkPrintPdf.Checked = true;
            }
            else
            {
                chkPrintPdf.Checked = false;
            }
        }


        #endregion

        #region Selected printername changed

        //Printer has changed and the settings has to be updated hence the Selected Index chnaged event is called
        private void ChangeDefaultPrinter(string printerName)
        {
            // A null name is ignored. Otherwise the system default is changed first, so the
            // refresh that follows reads the new printer.
            if (printerName != null)
            {
                // Change the default printer
                SetDefaultPrinter(printerName);

                // Collect the details from the newly changed printer
                GetPrintersInstalled(false);
            }
        }

        private void PrinterCbo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo text is the selected printer name, and selecting it makes that printer the
            // system default.
            ChangeDefaultPrinter(PrinterCbo.Text);
        }
        #endregion


        /// <summary>
        /// Prints the currently open document through its print buttons, optionally through the PDF
        /// printer, then closes the viewer and returns the driver to the first window inside
        /// txppIframe. The PDF printer is set as default only for the duration of the routine and
        /// restored to mDefaultPrintName at the end.
        /// </summary>
        private void PrintRoutine()
        {
            System.Console.WriteLine("========================== print 01 ");
            // The default printer is switched before the print dialog opens, so the dialog starts
            // on the PDF printer.
            if (this.chkPrintPdf.Checked)
            {
                SetDefaultPrinter("Microsoft Print to PDF");
            }

            System.Threading.Thread.Sleep(5000);
            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());

            System.Threading.Thread.Sleep(1000);
            try
            {
                // The first print-titled button is clicked with a 20-second wait. A Selenium
                // failure here is logged and ignored, so the routine continues to the second
                // button.
                var el = new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='인쇄']")));

                el.Click();
            }
            catch (OpenQA.Selenium.WebDriverException exx)
            {
                System.Console.WriteLine("{0}", exx.ToString());
                System.Console.WriteLine("{0}", exx.ToString());
                System.Console.WriteLine("{0}", exx.ToString());
                System.Console.WriteLine("{0}", exx.ToString());
                System.Console.WriteLine("{0}", exx.ToString());
                System.Console.WriteLine("{0}", exx.ToString());
            }
            

            System.Threading.Thread.Sleep(1000);

            {
                // The second matching print button is clicked by index. The count is logged first,
                // so the number of matches shows up in the console output.
                var files = driver.FindElements(By.XPath("//button[@title='인쇄']"));
                System.Console.WriteLine("button_files {0}", files.Count);
                files[1].Click();
            }
            System.Threading.Thread.Sleep(5000);

            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
            System.Threading.Thread.Sleep(5000);

            // This is the same print-dialog button used by the lookup paths. When the PDF option
            // is on, the file name is pasted afterwards, so the clipboard must already hold it.
            var element = new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.CssSelector("button[class='c01123 c01154 c01124']")));


            element.Click();
            if (this.chkPrintPdf.Checked)
            {
                System.Threading.Thread.Sleep(3000);
                WindowHandleHelper.CtrlV();
                System.Threading.Thread.Sleep(2000);
            }
            else
            {
                System.Threading.Thread.Sleep(5000);
            }

            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
            // After printing, the close-titled button in the last window is awaited for up to 20
            // seconds and clicked to dismiss the viewer.
            var btn = new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementToBeClickable(By.XPath("//button[@title='닫기']")));


            btn.Click();

            System.Threading.Thread.Sleep(1000);
            // The routine returns to the first window handle rather than the last, because the
            // viewer is expected to be gone by now.
            driver.SwitchTo().Window(driver.WindowHandles.First()); //원하는 창으로 전환

            System.Threading.Thread.Sleep(500);
            driver.SwitchTo().ParentFrame();

            System.Threading.Thread.Sleep(500);
            // txppIframe is re-entered by name through the parent frame so that following lookups
            // run in the same frame as before.
            driver.SwitchTo().Frame("txppIframe");
            System.Threading.Thread.Sleep(500);


            if (this.chkPrintPdf.Checked)
            {
                // The default recorded by GetPrintersInstalled is restored only when the PDF
                // printer was switched in at the start.
                SetDefaultPrinter(this.mDefaultPrintName);
            }
            System.Console.WriteLine("========================== print 01 end ");
        }
    }
}
