/*
 * Runs one automated lookup in a Selenium-driven browser for the client in grid row currentIndex,
 * as a BackgroundWorker job whose completion handler decides whether to move on. The DoWork
 * handler accepts the opening alert, types the client's resident number and runs the query. It
 * then takes one of three paths: it stops early when the query raises an alert, saves a JSON
 * report when chkboxReport is ticked, or otherwise prints the preview and every downloadable row
 * of the submission list. Every exception is caught at the top and only sets isErrorIssued, which
 * RunWorkerCompleted reads before calling goNextStep(1). The early returns leave the flag alone,
 * so those rows still advance.
 */
using LANVITO.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using PDFtoImage;
using SALibrary;
using SeleniumExtras.WaitHelpers;
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace LANVITO
{
    public partial class FormJonghap : Form
    {
        /// <summary>
        /// Works on the row at currentIndex through the shared driver. Fixed sleeps scaled by speed
        /// pace the page, and any failure ends the row through the outer catch.
        /// </summary>
        private void bwOption01_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // delayspeed scales every sleep as a tenth: with delayspeed 10 the 3000 ms wait
                // stays 3000 ms, with 5 it becomes 1500 ms. An empty setting means 10; a
                // non-numeric one throws here and counts as an error for this row.
                int speed = AppConfiguration.GetDelaySpeed();

                // DoWork runs off the UI thread, so the label is changed through Invoke, which
                // marshals the delegate to the thread that owns the control.
                lbStatus02.Invoke(new MethodInvoker(delegate {
                    lbStatus02.Text = "101종합소득세신고도움서비스";
                }));

                Thread.Sleep((int)(3000 * speed * 0.1));

                // Waits at most 10 seconds for an alert. If none appears, Until throws
                // WebDriverTimeoutException, which lands in the outer catch and marks the row as
                // an error.
                new WebDriverWait(driver, TimeSpan.FromSeconds(10))
                    .Until(ExpectedConditions.AlertIsPresent());

                driver.SwitchTo().Alert().Accept();

                WindowHandleHelper.Mouse_Scroll(400);

                // Strips the dashes so the two input boxes get plain digits. For example,
                // "123456-7654321" becomes "1234567654321", Substring(0, 6) gives "123456" and
                // Substring(6, 7) gives "7654321". A value shorter than 13 characters after
                // stripping makes Substring throw, and a null cell value makes ToString throw;
                // both end in the outer catch.
                var jumin = dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString().Replace("-","");

                IWebElement element = driver.FindElement(OpenQA.Selenium.By.Id("input5"));
                element.Clear();
                element.SendKeys(jumin.Substring(0, 6));

                IWebElement element2 = driver.FindElement(OpenQA.Selenium.By.Id("input6"));
                element2.Clear();
                element2.SendKeys(jumin.Substring(6, 7));

                Thread.Sleep((int)(1000 * speed * 0.1));

                driver.FindElement(OpenQA.Selenium.By.Id("trigger3")).Click(); //조회하기 클릭

                Thread.Sleep((int)(5000 * speed * 0.1));

                // An alert after the query means the normal result page is not shown. The alert is
                // accepted and the method returns without setting isErrorIssued, so the completion
                // handler still moves on. When no alert is open, Alert() throws
                // NoAlertPresentException, and the empty catch treats that as the normal case.
                try
                {
                    driver.SwitchTo().Alert().Accept();
                    // A second alert may or may not follow; the empty catch makes its absence
                    // harmless.
                    try
                    {
                        Thread.Sleep((int)(1000 * speed * 0.1));
                        driver.SwitchTo().Alert().Accept();//정보활용동의인경우는 2번 더 확인
                    }
                    catch (Exception ex1)
                    {
                    }
                    return;
                }
                catch (Exception ex)
                {
                    //정상인경우
                }


                //수입금액 정보
                //1,도소매업(기타 포함)
                var item01 = driver.FindElement(By.Id("textbox10013")).GetAttribute("textContent");
                // Values are read through the DOM textContent property rather than the Text
                // property, so they come back even from elements that are not visibly rendered. A
                // missing id makes FindElement throw and fails the whole row.
                var item02 = driver.FindElement(By.Id("textbox10015")).GetAttribute("textContent");
                var item03 = driver.FindElement(By.Id("textbox10017")).GetAttribute("textContent");
                var item04 = driver.FindElement(By.Id("textbox10019")).GetAttribute("textContent");
                var item05 = driver.FindElement(By.Id("textbox10021")).GetAttribute("textContent");
                var item06 = driver.FindElement(By.Id("textbox10023")).GetAttribute("textContent");
                var item07 = driver.FindElement(By.Id("textbox10035789")).GetAttribute("textContent");


                Console.WriteLine(item01);
                Console.WriteLine(item02);
                Console.WriteLine(item03);
                Console.WriteLine(item04);
                Console.WriteLine(item05);
                Console.WriteLine(item06);
                Console.WriteLine(item07);

                // The current client's figures go into the boxes under their labels.
                this.Invoke(new MethodInvoker(delegate {
                    tbData01.Text = item01; tbData02.Text = item02; tbData03.Text = item03; tbData04.Text = item04;
                    tbData05.Text = item05; tbData06.Text = item06; tbData07.Text = item07;
                }));

                // In report mode the client's figures are collected into a JonghapItem and written
                // as JSON. The method then returns, so the preview, printing and submission-list
                // steps below run only when the box is unticked.
                if (chkboxReport.Checked)
                {
                    JonghapItem jonghapItem = new JonghapItem();

                    // Unlike the input value built above, this keeps the cell text as it stands,
                    // dashes included, and it also appears in the output file name.
                    jonghapItem.Jumin = dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString();
                    jonghapItem.Data01 = item01;
                    jonghapItem.Data02 = item02;
                    jonghapItem.Data03 = item03;
                    jonghapItem.Data04 = item04;
                    jonghapItem.Data05 = item05;
                    jonghapItem.Data06 = item06;
                    jonghapItem.Data07 = item07;

                    //수입금액
                    Thread.Sleep((int)(1000 * speed * 0.1));
                    // Switches tabs so that the grid, total and group elements read below can be
                    // found.
                    driver.FindElement(OpenQA.Selenium.By.Id("tabControl1_tab_tabs3")).Click(); //조회하기 클릭
                    Thread.Sleep((int)(1000 * speed * 0.1));

                    // Only the row count is taken from this XPath. The cells are then addressed by
                    // id as gridList2018_cell_{row}_{column} with columns 0 to 12; for example,
                    // row 2, column 4 is "gridList2018_cell_2_4".
                    var tableRows = driver.FindElements(By.XPath("//table[@id='gridList2018_body_table']/tbody/tr"));
                    ArrayList listJsub = new ArrayList();


                    for (int j = 0; j < tableRows.Count; j++)
                    {
                        string id01 = string.Format("gridList2018_cell_{0}_0", j);
                        string id02 = string.Format("gridList2018_cell_{0}_1", j);
                        string id03 = string.Format("gridList2018_cell_{0}_2", j);
                        string id04 = string.Format("gridList2018_cell_{0}_3", j);
                        string id05 = string.Format("gridList2018_cell_{0}_4", j);
                        string id06 = string.Format("gridList2018_cell_{0}_5", j);
                        string id07 = string.Format("gridList2018_cell_{0}_6", j);
                        string id08 = string.Format("gridList2018_cell_{0}_7", j);
                        string id09 = string.Format("gridList2018_cell_{0}_8", j);
                        string id10 = string.Format("gridList2018_cell_{0}_9", j);
                        string id11 = string.Format("gridList2018_cell_{0}_10", j);
                        string id12 = string.Format("gridList2018_cell_{0}_11", j);
                        string id13 = string.Format("gridList2018_cell_{0}_12", j);

                        try
                        {
                            var tbItem01 = driver.FindElement(By.Id(id01)).GetAttribute("textContent");
                            var tbItem02 = driver.FindElement(By.Id(id02)).GetAttribute("textContent");
                            var tbItem03 = driver.FindElement(By.Id(id03)).GetAttribute("textContent");
                            var tbItem04 = driver.FindElement(By.Id(id04)).GetAttribute("textContent");
                            var tbItem05 = driver.FindElement(By.Id(id05)).GetAttribute("textContent");
                            var tbItem06 = driver.FindElement(By.Id(id06)).GetAttribute("textContent");
                            var tbItem07 = driver.FindElement(By.Id(id07)).GetAttribute("textContent");
                            var tbItem08 = driver.FindElement(By.Id(id08)).GetAttribute("textContent");
                            var tbItem09 = driver.FindElement(By.Id(id09)).GetAttribute("textContent");
                            var tbItem10 = driver.FindElement(By.Id(id10)).GetAttribute("textContent");
                            var tbItem11 = driver.FindElement(By.Id(id11)).GetAttribute("textContent");
                            var tbItem12 = driver.FindElement(By.Id(id12)).GetAttribute("textContent");
                            var tbItem13 = driver.FindElement(By.Id(id13)).GetAttribute("textContent");

                            JonghapSuip jonghapItem2 = new JonghapSuip();
                            jonghapItem2.tbItem01 = tbItem01;
                            jonghapItem2.tbItem02 = tbItem02;
                            jonghapItem2.tbItem03 = tbItem03;
                            jonghapItem2.tbItem04 = tbItem04;
                            jonghapItem2.tbItem05 = tbItem05;
                            jonghapItem2.tbItem06 = tbItem06;
                            jonghapItem2.tbItem07 = tbItem07;
                            jonghapItem2.tbItem08 = tbItem08;
                            jonghapItem2.tbItem09 = tbItem09;
                            jonghapItem2.tbItem10 = tbItem10;
                            jonghapItem2.tbItem11 = tbItem11;
                            jonghapItem2.tbItem12 = tbItem12;
                            jonghapItem2.tbItem13 = tbItem13;

                            listJsub.Add(jonghapItem2);
                        }
                        catch (Exception ex2)
                        {
                            // The first row with any missing cell ends the loop. Rows already
                            // added are kept, and a missing row does not fail the report.
                            Console.WriteLine(ex2.ToString());
                            break;
                        }
                    }

                    // The non-generic ArrayList of JonghapSuip objects is serialized by Json.NET
                    // as a JSON array of objects.
                    jonghapItem.ListSuip = listJsub;

                    //data30 합계
                    var valueTotal = driver.FindElement(By.Id("gridList2018_footerSum")).GetAttribute("textContent");
                    // Unlike a grid cell, a missing footer here throws into the outer catch.
                    Console.WriteLine("total {0}", valueTotal);
                    jonghapItem.SuipTotal = valueTotal;

                    //주업종 코드 10035721 10035722 10035724 10035725 10035726 10035728
                    var taSodeok01 = driver.FindElement(By.Id("group10035721")).GetAttribute("textContent");
                    var taSodeok02 = driver.FindElement(By.Id("group10035722")).GetAttribute("textContent");
                    var taSodeok03 = driver.FindElement(By.Id("group10035724")).GetAttribute("textContent");
                    var taSodeok04 = driver.FindElement(By.Id("group10035725")).GetAttribute("textContent");
                    var taSodeok05 = driver.FindElement(By.Id("group10035726")).GetAttribute("textContent");
                    var taSodeok06 = driver.FindElement(By.Id("group10035728")).GetAttribute("textContent");
                    jonghapItem.TaSodeok01 = taSodeok01;
                    jonghapItem.TaSodeok02 = taSodeok02;
                    jonghapItem.TaSodeok03 = taSodeok03;
                    jonghapItem.TaSodeok04 = taSodeok04;
                    jonghapItem.TaSodeok05 = taSodeok05;
                    jonghapItem.TaSodeok06 = taSodeok06;

                    //복식부기
                    var taSodeok07 = driver.FindElement(By.Id("textbox101029")).GetAttribute("textContent");
                    var taSodeok08 = driver.FindElement(By.Id("textbox10035794")).GetAttribute("textContent");

                    jonghapItem.TaSodeok07 = taSodeok07;
                    jonghapItem.TaSodeok08 = taSodeok08;



                    //공제감면세액
                    var gongje01 = driver.FindElement(By.Id("group6543")).GetAttribute("textContent");
                    var gongje02 = driver.FindElement(By.Id("group60261")).GetAttribute("textContent");
                    var gongje03 = driver.FindElement(By.Id("group6548")).GetAttribute("textContent");
                    var gongje04 = driver.FindElement(By.Id("group6559")).GetAttribute("textContent");
                    var gongje05 = driver.FindElement(By.Id("group6563")).GetAttribute("textContent");
                    var gongje06 = driver.FindElement(By.Id("group6552")).GetAttribute("textContent");
                    var gongje07 = driver.FindElement(By.Id("group6556")).GetAttribute("textContent");

                    jonghapItem.Gongje01 = gongje01;
                    jonghapItem.Gongje02 = gongje02;
                    jonghapItem.Gongje03 = gongje03;
                    jonghapItem.Gongje04 = gongje04;
                    jonghapItem.Gongje05 = gongje05;
                    jonghapItem.Gongje06 = gongje06;
                    jonghapItem.Gongje07 = gongje07;

                    Console.WriteLine("xxxx");
                    //가산세액
                    var gasanse01 = driver.FindElement(By.Id("group6521")).GetAttribute("textContent");
                    var gasanse02 = driver.FindElement(By.Id("group6524")).GetAttribute("textContent");
                    var gasanse03 = driver.FindElement(By.Id("group6527")).GetAttribute("textContent");
                    var gasanse04 = driver.FindElement(By.Id("group10035785")).GetAttribute("textContent");
                    var gasanse05 = driver.FindElement(By.Id("group6530")).GetAttribute("textContent");
                    var gasanse06 = driver.FindElement(By.Id("group6533")).GetAttribute("textContent");
                    var gasanse07 = driver.FindElement(By.Id("group6536")).GetAttribute("textContent");
                    var gasanse08 = driver.FindElement(By.Id("group6539")).GetAttribute("textContent");

                    jonghapItem.Gasanse01 = gasanse01;
                    jonghapItem.Gasanse02 = gasanse02;
                    jonghapItem.Gasanse03 = gasanse03;
                    jonghapItem.Gasanse04 = gasanse04;
                    jonghapItem.Gasanse05 = gasanse05;
                    jonghapItem.Gasanse06 = gasanse06;
                    jonghapItem.Gasanse07 = gasanse07;
                    jonghapItem.Gasanse08 = gasanse08;


                    // Serializes the whole item, including the fields gathered earlier in this
                    // branch, into one JSON string.
                    var v = JsonConvert.SerializeObject(jonghapItem);

                    // Builds the path {mTargetPathStep2}\안내문정보1\{item01}_{Jumin}.json. For
                    // example, item01 "500" and Jumin "123456-7654321" give
                    // "500_123456-7654321.json". WriteAllText replaces any file of that name and
                    // throws if the folder does not exist or the name holds characters invalid in
                    // a path, which sets the error flag.
                    File.WriteAllText(string.Format("{0}\\안내문정보1\\{1}_{2}.json"
                            , mTargetPathStep2, item01, jonghapItem.Jumin), v);
                    // Returning here leaves isErrorIssued unset, so the completion handler goes to
                    // the next step.
                    return;
                }


                // The preview button can be absent. That case returns quietly and is not counted
                // as an error.
                try
                {
                    driver.FindElement(OpenQA.Selenium.By.Id("trigger4")).Click(); //미리보기
                }
                catch (Exception ex)
                {
                    //signtest 인경우 no button
                    return;
                }
                Thread.Sleep((int)(5000 * speed * 0.1));

                // Each print below is preceded by a makeFolderJobNClipBoard call with a label
                // naming what is being printed: the preview here, and each submission row in the
                // loop.
                makeFolderJobNClipBoard("100종합소득세신고도움서비스_미리보기");
                PrintRoutine();
                Console.WriteLine("STEP 미리보기 끝~~~");

                //2-2. 지급내역 제출내역
                driver.FindElement(OpenQA.Selenium.By.Id("tabControl1_tab_tabs3")).Click(); //소득금액 조회하기 클릭
                Thread.Sleep((int)(5000 * speed * 0.1));
                driver.FindElement(OpenQA.Selenium.By.Id("trigger8")).Click(); //지급명세서 제출내역
                Thread.Sleep((int)(5000 * speed * 0.1));

                // Moves the driver into the named iframe, so the following lookups search that
                // frame's document rather than the top page.
                driver.SwitchTo().Frame("UTERNAAT71_iframe");
                Thread.Sleep((int)(2500 * speed * 0.1));
                driver.FindElement(OpenQA.Selenium.By.Id("mskApplcYn_input_1")).Click(); //조회버튼 클릭
                Thread.Sleep((int)(1000 * speed * 0.1));

                // 소득금액 Table에서, 원천징수의무자 사업자등록번호항목을 찾음
                var tableRows2 = driver.FindElements(By.XPath("//table[@id='grdList_body_table']/tbody/tr"));

                // For each row of the submission list, three cells are read to build a label, the
                // row's download cell (column 6) is clicked, and the result is printed.
                for (int j = 0; j < tableRows2.Count; j++)
                {
                    string id02 = string.Format("grdList_cell_{0}_2", j);
                    string id04 = string.Format("grdList_cell_{0}_4", j);
                    string id05 = string.Format("grdList_cell_{0}_5", j);
                    string id06 = string.Format("grdList_cell_{0}_6", j);

                    try
                    {
                        // Replace removes every inner space, and Trim then removes any remaining
                        // leading or trailing whitespace. For example, " 12 34 " becomes "1234".
                        var tbItem02 = driver.FindElement(By.Id(id02)).GetAttribute("textContent").Replace(" ", "").Trim();
                        var tbItem04 = driver.FindElement(By.Id(id04)).GetAttribute("textContent").Replace(" ", "").Trim();
                        var tbItem05 = driver.FindElement(By.Id(id05)).GetAttribute("textContent").Replace(" ", "").Trim();

                        //순서 변경 tbItem05 => 지급연도 , tbItem04 => 귀속연도
                        driver.FindElement(OpenQA.Selenium.By.Id(id06)).Click(); //다운받기

                        Console.WriteLine("{0}_{1}", tbItem02, tbItem04);
                        // The label orders the cells as column 5, then column 4, then column 2.
                        // For example, cells "x2", "x4" and "x5" give "x5_x4_x2".
                        string resultx = tbItem05 + "_" + tbItem04 + "_" + tbItem02;

                        Thread.Sleep((int)(3000 * speed * 0.1));

                        //클립보드에 미리보기 닫기
                        makeFolderJobNClipBoard("101지급명세서등제출내역_" + resultx);
                    }
                    catch (Exception ex)
                    {
                        // A row that fails to read or click ends the loop. Because of the break,
                        // PrintRoutine is not called for that row, and the code goes on to close
                        // the screens.
                        Console.WriteLine(ex.ToString());
                        break;
                    }
                    // Prints the row just downloaded, waits, and selects the iframe by name again
                    // so the next row's cell lookups are made inside it.
                    PrintRoutine();
                    Thread.Sleep((int)(4000 * speed * 0.1));
                    driver.SwitchTo().Frame("UTERNAAT71_iframe");
 
                }
                // Closes every open screen so the next row starts from a clean page; the button is
                // outside the submission list's iframe.
                driver.SwitchTo().ParentFrame();
                driver.FindElement(OpenQA.Selenium.By.Id("trigger93")).Click(); //모두닫기
            }
            catch (Exception ex)
            {
                // The exception itself is discarded; only the flag records that this row failed.
                isErrorIssued = true;
            }
        }

        /// <summary>
        /// Runs once DoWork has returned by any path. A row that ended through the outer catch does
        /// not advance from here.
        /// </summary>
        private void bwOption01_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!isErrorIssued)
            {
                // Reached after a normal finish or one of the early returns, because those paths
                // never set isErrorIssued.
                goNextStep(1);
            }
        }
    }
}
