/*
 * Automates one lookup for the current grid row in a browser driven by Selenium. A
 * BackgroundWorker runs it, and its completion handler advances the job chain. DoWork enters the
 * row's 13-digit number and searches, then prints the page for the first workplace. It then opens
 * and prints each '새창' window inside the txppIframe frame, and repeats both steps for every later
 * workplace in selectbox1. The two handlers share only isErrorIssued: DoWork sets it on any
 * failure, and the completion handler reads it to decide whether goNextStep(2) runs.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Support.UI;
using SeleniumExtras.WaitHelpers;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using static SALibrary.WindowHandleHelper;
using Keys = OpenQA.Selenium.Keys;

namespace LANVITO
{
    partial class FormJonghap
    {
        /// <summary>
        /// Runs on the worker thread and drives the already-open driver through the whole sequence,
        /// waiting a fixed, scaled time between steps. Any exception leaves the sequence where it
        /// stopped and goes to the outer catch.
        /// </summary>
        private void bwOption02_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // delayspeed scales every pause by a tenth, so a value of 10 keeps the base times:
                // 2000 ms becomes 2000 * 10 * 0.10 = 2000 ms, and 5 halves them to 1000 ms. An empty
                // setting means 10; a non-numeric one throws here and is caught below as an error.
                int nDelayMag = AppConfiguration.GetDelaySpeed();

                // Invoke runs the assignment on the thread that owns the label, because DoWork is
                // not on the UI thread.
                lbStatus02.Invoke((MethodInvoker)delegate ()
                {
                    lbStatus02.Text = "120연금건강고용산재보험료조회";
                });

                // A fixed-amount scroll and fixed screen coordinates are used in several places,
                // so the browser window must keep the same position and size for the clicks to
                // land.
                SALibrary.WindowHandleHelper.Mouse_Scroll(200);
                System.Threading.Thread.Sleep((int)(2000 * nDelayMag*0.10));
                // This 10-second wait is reused for every alert and frame switch below. A timeout
                // throws WebDriverTimeoutException, which the outer catch turns into an error.
                WebDriverWait wait = new WebDriverWait(driver, TimeSpan.FromSeconds(10));

                // 수집대상자 세팅
                string tmpJumin = dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString().Replace("-", "");
                // The hyphen-stripped value must have at least 13 characters. For example,
                // "123456-1234567" becomes "1234567891234"-style text of 13 digits, giving
                // "123456" for input8 and the next seven characters for secret1. A shorter value
                // throws in Substring and ends the run as an error.
                IWebElement inputField = driver.FindElement(By.Id("input8"));
                inputField.Clear();
                inputField.SendKeys(tmpJumin.Substring(0, 6));

                IWebElement secretField = driver.FindElement(By.Id("secret1"));
                secretField.Clear();
                secretField.SendKeys(tmpJumin.Substring(6, 7));

                // 조회 버튼 클릭
                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                // The search is expected to raise a browser alert, and it must be accepted before
                // any other element can be used.
                driver.FindElement(By.Id("trigger21")).Click();
                System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                wait.Until(ExpectedConditions.AlertIsPresent());
                driver.SwitchTo().Alert().Accept();

                // 선택박스 선택내용
                IWebElement selectElement = driver.FindElement(By.Id("selectbox1"));
                var options = new SelectElement(selectElement).Options;
                // The option count is read once here, on the page left after the search, and it
                // bounds the per-workplace loop further down.
                int selectionCount = options.Count;

                // 출력하기 버튼 클릭
                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                // This is a raw screen click rather than a Selenium click, so it does not depend
                // on the current frame or window context.
                SALibrary.WindowHandleHelper.ClickPosition(1370, 264);
                System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                // The last entry in WindowHandles is treated as the window that the print click
                // just opened.
                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                // A 20-second wait is used for the print window's button, longer than the shared
                // 10-second one.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).
                    Until(ExpectedConditions.ElementToBeClickable(By.CssSelector("button[class='c01123 c01154 c01124']"))).Click();
                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                // When the checkbox is set, a name is built from a fixed prefix, handed to
                // makeFolderJobNClipBoard, and pasted into whatever has focus with CtrlV.
                if (chkPrintPdf.Checked)
                {
                    makeFolderJobNClipBoard("110연금건강고용산재보험료_지역가입자");
                    SALibrary.WindowHandleHelper.CtrlV();
                    System.Threading.Thread.Sleep((int)(2000 * nDelayMag * 0.10));
                }

                System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                Console.WriteLine("=============== END =====");

                // 프레임 전환
                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                // Going to the parent frame and then back into txppIframe re-enters the frame that
                // holds the search results.
                driver.SwitchTo().ParentFrame();
                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));

                // 종합소득세 신고도움 서비스 : 출력
                for (int y = 0; y < 1; y++)
                {
                    // 지급요소 확인적용
                    ReadOnlyCollection<IWebElement> okButton = driver.FindElements(By.XPath("//button[@title='새창']"));
                    // The buttons are collected once, before any of them is clicked, so the list
                    // reflects the page as it stood after the first print.
                    Console.WriteLine("okButton Count {0}", okButton.Count);
                    if (okButton.Count > 0)
                    {
                        for (int i = 0; i < okButton.Count; i++)
                        {
                            try
                            {
                                // If a click throws, for instance because the element went stale
                                // after the frame was re-entered, the exception is logged and that
                                // button is skipped. Nothing is printed for it.
                                okButton[i].Click();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.ToString());
                                continue;
                            }

                            System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                            System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                            driver.SwitchTo().ParentFrame();
                            System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                            // The text of textbox2184 in the newly opened window becomes part of
                            // the saved name for that window's printout.
                            string jijukName = driver.FindElement(By.Id("textbox2184")).Text;
                            Console.WriteLine("==> {0}", jijukName);

                            // 화면 스크롤
                            SALibrary.WindowHandleHelper.Mouse_Scroll(200);
                            // This print click, like the later one, goes to fixed screen positions
                            // after the scroll.
                            SALibrary.WindowHandleHelper.ClickPosition(660, 190);   // 프린트 버튼
                            System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                            SALibrary.WindowHandleHelper.SetCursorPosEx(660, 300);

                            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                            System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                            new WebDriverWait(driver, TimeSpan.FromSeconds(20)).
                                Until(ExpectedConditions.ElementToBeClickable(By.CssSelector("button[class='c01123 c01154 c01124']"))).Click();
                            System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));

                            if (chkPrintPdf.Checked)
                            {
                                // The name combines a prefix with jijukName, so two windows that
                                // show the same text get the same name.
                                makeFolderJobNClipBoard("111종합소득세신고도움서비스_지역가입자_"+ jijukName);
                                SALibrary.WindowHandleHelper.CtrlV();
                                System.Threading.Thread.Sleep((int)(2000 * nDelayMag * 0.10));
                            }

                            System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                            Console.WriteLine("=============== END =====");

                            // 프레임 전환
                            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                            System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                            // 닫기 버튼 클릭
                            driver.FindElement(By.Id("trigger2")).Click();
                            System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                            // After trigger2 closes the detail window, the code switches to the
                            // last remaining handle and re-enters txppIframe, so the next button
                            // in the list is looked up in the results frame.
                            driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                            System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                            driver.SwitchTo().ParentFrame();
                            System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                            wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                            System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                        }
                    }

                    break;
                }

                // Index 0 is not selected again. The first pass above covers the page as loaded
                // after the search. With zero or one option, this block is skipped.
                if (selectionCount > 1)
                {
                    for (int x = 1; x < selectionCount; x++)
                    {
                        // 사업장 프레임 돌며: choosing a workplace reloads the page, so the select is
                        // looked up again each time.
                        selectElement = driver.FindElement(By.Id("selectbox1"));
                        // The select element and its options are fetched again on each pass
                        // because the previous selection reloaded the page.
                        var options2 = new SelectElement(selectElement).Options;
                        Console.WriteLine("Option at " + x + " is: " + options2.ElementAt(x).Text);
                        string optionName = options2.ElementAt(x).Text;

                        // 텍스트 입력 엔터 처리
                        selectElement.SendKeys(options2.ElementAt(x).Text + Keys.Enter);
                        // Typing the option text and then Enter picks the workplace. This depends
                        // on the typed text matching that option's label.
                        System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));

                        // Each workplace change raises an alert, just as the search did, and the
                        // alert must be accepted before the print click.
                        wait.Until(ExpectedConditions.AlertIsPresent());
                        driver.SwitchTo().Alert().Accept();

                        // 출력하기 버튼 클릭
                        System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                        SALibrary.WindowHandleHelper.ClickPosition(1370, 264);
                        System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));

                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                        new WebDriverWait(driver, TimeSpan.FromSeconds(20)).
                            Until(ExpectedConditions.ElementToBeClickable(By.CssSelector("button[class='c01123 c01154 c01124']"))).Click();
                        System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                        if (chkPrintPdf.Checked)
                        {
                            // The workplace's option text is appended to the name, so each
                            // workplace's printout gets its own name.
                            makeFolderJobNClipBoard("111연금건강고용산재보험료_"+ optionName);
                            SALibrary.WindowHandleHelper.CtrlV();
                            System.Threading.Thread.Sleep((int)(2000 * nDelayMag * 0.10));
                        }

                        System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                        Console.WriteLine("=============== END =====");

                        // 프레임 전환
                        driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                        System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                        driver.SwitchTo().ParentFrame();
                        System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                        wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                        System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));


                        // 종합소득세 신고도움 서비스 : 출력
                        // 지급요소 확인적용
                        ReadOnlyCollection<IWebElement> okButton = driver.FindElements(By.XPath("//button[@title='새창']"));
                        // This repeats the per-window printing above for the workplace that is
                        // currently selected. It uses the same skip-on-failed-click rule and the
                        // same re-entry into txppIframe after each close.
                        Console.WriteLine("okButton Count {0}", okButton.Count);
                        if (okButton.Count > 0)
                        {
                            for (int i = 0; i < okButton.Count; i++)
                            {
                                try
                                {
                                    okButton[i].Click();

                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.ToString());
                                    continue;
                                }
                                System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                                driver.SwitchTo().ParentFrame();
                                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                                // The name for this window's printout joins the workplace text and
                                // the window's textbox2184 text with underscores, for example
                                // prefix_workplace_name.
                                string jijukName = driver.FindElement(By.Id("textbox2184")).Text;
                                Console.WriteLine("==> {0}", jijukName);
                                var button1 = driver.FindElement(By.Id("trigger4"));

                                // 출력하기 버튼 클릭
                                SALibrary.WindowHandleHelper.ClickPosition(660, 190);
                                System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                                SALibrary.WindowHandleHelper.SetCursorPosEx(660, 300);

                                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).
                                    Until(ExpectedConditions.ElementToBeClickable(By.CssSelector("button[class='c01123 c01154 c01124']"))).Click();
                                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));

                                if (chkPrintPdf.Checked)
                                {
                                    // With the checkbox cleared, the print button is still
                                    // clicked, but no name is pasted.
                                    makeFolderJobNClipBoard("102종합소득세신고도움서비스_"+optionName+"_"+jijukName);
                                    SALibrary.WindowHandleHelper.CtrlV();
                                    System.Threading.Thread.Sleep((int)(2000 * nDelayMag * 0.10));
                                }

                                System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                                Console.WriteLine("=============== PRINTER END =====");

                                // 프레임 전환
                                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                                System.Threading.Thread.Sleep((int)(3000 * nDelayMag * 0.10));
                                // 닫기 버튼 클릭
                                driver.FindElement(By.Id("trigger2")).Click();
                                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                                driver.SwitchTo().Window(driver.WindowHandles.ToList().Last());
                                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                                driver.SwitchTo().ParentFrame();
                                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                                // The frame is re-entered at the end of each window so that the
                                // next option lookup and the next button click run in txppIframe.
                                wait.Until(ExpectedConditions.FrameToBeAvailableAndSwitchToIt(By.Id("txppIframe")));
                                System.Threading.Thread.Sleep((int)(1000 * nDelayMag * 0.10));
                            }

                        }
                    }
                }
                Console.WriteLine("=============== END =====");
            }
            catch (Exception ex)
            {
                // The row index and the exception are logged, and the flag stops the chain from
                // advancing.
                Console.WriteLine("currentidx {0}", currentIndex);
                Console.WriteLine(ex.ToString());
                isErrorIssued = true;
            }
        }

        /// <summary>
        /// Runs after DoWork returns. It reads only the flag, because DoWork catches its own
        /// exceptions and never passes a failure through the event arguments.
        /// </summary>
        private void bwOption02_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (!isErrorIssued)
            {
                // Step 2 is reported as finished only when no error was flagged. After a failure,
                // the chain stops at this row.
                goNextStep(2);
            }
        }



    }
}
