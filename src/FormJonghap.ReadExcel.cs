/*
 * Loads the first worksheet of the Excel file at mExcelFileName into the form's table dt through
 * Office interop, running on the background worker thread. Each header cell becomes a string
 * column with its spaces removed, after a leading NO column. Some header names also record their
 * column index in mCompanyNoIndex, mCompanyNameIndex, mOwnerIndex or mJuminIndex. Each later row
 * is copied cell by cell and added to dt. Progress is shown in lbGridViewOver on the UI thread,
 * and the finally block releases the COM objects and quits Excel.
 */
using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LANVITO
{
    public partial class FormJonghap : System.Windows.Forms.Form
    {
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Microsoft.Office.Interop.Excel.Application ExcelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook ExcelWorkbook = ExcelApp.Workbooks.Open(mExcelFileName);
            Microsoft.Office.Interop.Excel._Worksheet ExcelWorksheet = ExcelWorkbook.Sheets[1];
            Microsoft.Office.Interop.Excel.Range ExcelRange = ExcelWorksheet.UsedRange;
            try
            {
                // The +1 makes the exclusive bound on i reach the last used row; for example, 11
                // used rows give ExcelRows 12, so data rows 2 through 11 are read.
                int ExcelRows = ExcelRange.Rows.Count + 1;
                int ExcelColumns = ExcelRange.Columns.Count;


                int jCount = 1;
                // Clearing first means each run rebuilds the schema from the header row. Column 0
                // is NO, so Excel column j maps to table column j.
                dt.Columns.Clear();
                dt.Columns.Add("NO", typeof(string));

                // Tracks the rightmost non-blank header. Columns after it still get table columns,
                // but their cells are never read.
                int lastColumnIndex = 0;
                for (int j = 1; j <= ExcelColumns; ++j)
                {
                    if (ExcelRange.Cells[1, j] != null && ExcelRange.Cells[1, j].Value2 != null)
                    {
                        string sColName = ExcelRange.Cells[1, j].Value2.ToString().Trim().Replace(" ", "");
                        Console.WriteLine(j.ToString() + "  " + ExcelRange.Cells[1, j].Value2.ToString());
                        dt.Columns.Add(sColName, typeof(string));
                        lastColumnIndex = j;

                        // 4.2.2020 - 사업자번호 index 지정
                        if (sColName.Equals("사업자번호") || sColName.Equals("사업자등록번호"))
                        {
                            mCompanyNoIndex = j;
                        }

                        if (sColName.Equals("거래처명") || sColName.Equals("상호") || sColName.Equals("사업자명"))
                        {
                            mCompanyNameIndex = j;
                        }

                        if (sColName.Equals("대표자명") || sColName.Equals("이름"))
                        {
                            mOwnerIndex = j;
                        }

                        if (sColName.StartsWith("주민"))
                        {
                            mJuminIndex = j;
                        }
                    }
                    else
                    {
                        // A blank header still takes its column, so each column stays at its index.
                        dt.Columns.Add();
                    }

                }


                // At most 1000 rows are added. Later rows are still looped over but dropped.
                int limit = 1000;
                int current = 0;

                for (int i = 2; i < ExcelRows; ++i)
                {
                    // Slot 0 holds the row number and slots 1 to lastColumnIndex hold the cells.
                    // Slots for blank cells stay null.
                    string[] list = new string[lastColumnIndex + 1];
                    // i - 1 numbers data rows from 1, because sheet row 2 is the first data row.
                    list[0] = string.Format("{0}", i - 1);
                    for (int j = 1; j <= lastColumnIndex; ++j)
                    {
                        if (ExcelRange.Cells[i, j] != null && ExcelRange.Cells[i, j].Value2 != null)
                        {
                            // A row is committed only on reaching the last header column, after
                            // the earlier cells filled list. For example, with lastColumnIndex 3,
                            // cells 1 and 2 are stored, and cell 3 triggers dt.Rows.Add.
                            if (j == lastColumnIndex)
                            {
                                if (current < limit)
                                {
                                    current++;
                                    list[j] = ExcelRange.Cells[i, j].Value2.ToString();
                                    dt.Rows.Add(list);
                                    ++jCount;

                                    // Invoke runs the label update synchronously on the UI thread
                                    // while the worker waits. The label shows the row number and
                                    // the first two cells.
                                    if (InvokeRequired)
                                    {
                                        Invoke(new MethodInvoker(delegate
                                        {
                                            lbGridViewOver.Text = string.Join(" ", list.Take(3));

                                        }));
                                    }
                                }
                            }
                            else
                            {
                                list[j] = ExcelRange.Cells[i, j].Value2.ToString();
                            }
                        }
                        else
                        {
                            // A blank last cell still commits the row, with that slot left null.
                            if (j == lastColumnIndex)
                            {
                                if (current < limit)
                                {
                                    current++;
                                    dt.Rows.Add(list);
                                    ++jCount;

                                    if (InvokeRequired)
                                    {
                                        Invoke(new MethodInvoker(delegate
                                        {
                                            lbGridViewOver.Text = string.Join(" ", list.Take(3));

                                        }));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Collecting and waiting for finalizers first lets the temporary wrappers from the
                // Cells and Value2 accesses be finalized before the named objects are released.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                Marshal.ReleaseComObject(ExcelRange);
                Marshal.ReleaseComObject(ExcelWorksheet);

                // The workbook is closed and released before Quit, so objects are released in
                // reverse order of acquisition.
                ExcelWorkbook.Close();
                Marshal.ReleaseComObject(ExcelWorkbook);

                ExcelApp.Quit();
                Marshal.ReleaseComObject(ExcelApp);
            }
        }
    }
}
