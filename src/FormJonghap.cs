/*
 * A Windows form that prepares dated working folders, chooses an Edge driver file to match the
 * Edge version installed on the machine, loads a spreadsheet into a shared DataTable on a
 * background worker, and starts a login background worker once the user has picked the work to do.
 * FormJonghap_Load has to run first. It creates dt, which both load handlers clear, and it builds
 * the folder chain one step at a time, each path extending the one before. mExcelFileName is the
 * link between the file dialog, the reload button and the load worker. mPreviousPrinterName
 * remembers the default printer that a PDF run replaced, so a later run can set it back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SALibrary;
using System.IO;
using OpenQA.Selenium;
using System.Runtime.InteropServices;
using OpenQA.Selenium.Edge;
using OpenQA.Selenium.Support.Extensions;
using OpenQA.Selenium.Support.UI;
using System.Diagnostics;
using System.Data.SqlClient;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LANVITO
{
    public partial class FormJonghap : Form
    {
        /// <summary>
        /// Root folder under the user's Documents folder. Load replaces it with the SaveDefaultPath
        /// setting when that setting is not empty.
        /// </summary>
        string cytevel_appfolder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\MZTAX";
        string mExcelFileName;
        /// <summary>
        /// Created in Load. The load handlers call dt.Clear, so they rely on Load having run.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Zero-based grid row chosen by the last double-click on a data row.
        /// </summary>
        int currentIndex;
        EdgeDriver driver;
        int goMenu;

        /// <summary>
        /// Fallback driver file, kept when the Edge version string matches none of the 117–121
        /// branches; such a version gets the update prompt.
        /// </summary>
        string eddriver_path = "msedgedriver_108.exe";
        /// <summary>
        /// Empty means no printer is waiting to be restored. It is set only when a run switches to
        /// PDF output.
        /// </summary>
        string mPreviousPrinterName = "";

        string mTargetPathStep1;
        string mTargetPathStep2;
        string mTargetFilePath01;
        string mTargetFilePath02;

        /// <summary>
        /// Set at the end of Load to the last of the per-user subfolders created there.
        /// </summary>
        string mPathHomeTaxJonhap_jeobsu = "";
        bool isScrollDown = false;
        bool isErrorIssued = false;
        int ErrorStartIndex;
        int ErrorStartIndexPre;

        /// <summary>
        /// These column positions start at -1. mJuminIndex must hold a valid column before a row is
        /// double-clicked, because that handler indexes Cells with it.
        /// </summary>
        int mCompanyNoIndex = -1;
        int mCompanyNameIndex = -1;
        int mOwnerIndex = -1;
        int mJuminIndex = -1;
        int currentWorkingIndex;
        int previousWorkingIndex;
        string mDefaultPrintName;

        public FormJonghap()
        {
            InitializeComponent();
        }

        private void FormJonghap_Load(object sender, EventArgs e)
        {
            isErrorIssued = false;

            string cytevel_folder = AppConfiguration.GetAppConfig("SaveDefaultPath");
            if (cytevel_folder.Length > 0)
            {
                cytevel_appfolder = cytevel_folder;
            }

            if (!System.IO.Directory.Exists(cytevel_appfolder))
            {
                System.IO.Directory.CreateDirectory(cytevel_appfolder);
            }

            // A fixed subfolder under the root that holds the monthly folders.
            String mCurrentPath = cytevel_appfolder + @"\" + "종합소득세";
            if (!System.IO.Directory.Exists(mCurrentPath))
            {
                System.IO.Directory.CreateDirectory(mCurrentPath);
            }

            // The "yyyy-MM" pattern gives a four-digit year, a dash and a two-digit month, so each
            // month gets its own folder.
            String mDate = DateTime.Today.ToString("yyyy-MM");

            mCurrentPath = mCurrentPath + @"\" + mDate;
            if (!System.IO.Directory.Exists(mCurrentPath))
            {
                System.IO.Directory.CreateDirectory(mCurrentPath);
            }

            mTargetPathStep1 = mCurrentPath;

            // Edge keeps its installed version under this current-user key. The branches below
            // match only the major-version prefix, so any version beginning with "119" selects
            // msedgedriver_119.exe.
            String keyPath = @"SOFTWARE\Microsoft\Edge\BLBeacon";

            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath))
                {
                    if (key != null)
                    {
                        Object o = key.GetValue("version");
                        if (o != null)
                        {
                            String textEdgeVersionString = (string)o;
                            if (textEdgeVersionString.StartsWith("117"))
                            {
                                eddriver_path = "msedgedriver_117.exe";
                            }
                            else if (textEdgeVersionString.StartsWith("118"))
                            {
                                eddriver_path = "msedgedriver_118.exe";
                            }
                            else if (textEdgeVersionString.StartsWith("119"))
                            {
                                eddriver_path = "msedgedriver_119.exe";
                            }
                            else if (textEdgeVersionString.StartsWith("120"))
                            {
                                eddriver_path = "msedgedriver_120.exe";
                            }
                            else if (textEdgeVersionString.StartsWith("121"))
                            {
                                eddriver_path = "msedgedriver_121.exe";
                            }
                            // Only a version that got its own driver above passes; any other keeps
                            // the fallback driver name and reaches the update prompt, which closes
                            // the form.
                            if (!eddriver_path.Equals("msedgedriver_108.exe"))
                            {
                                // The title shows the entry assembly version with its last two
                                // characters cut off, so a trailing ".0" is dropped, followed by
                                // the full Edge version string.
                                this.Text = String.Format("CYTEVEL V {0} , edge version {1}",
                                    System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString().Substring(0,
                                    System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString().Length - 2),
                                    textEdgeVersionString);
                            }
                            else
                            {
                                MessageBox.Show("홈페이지에서 최신 버전을 받아 주세요!!!");
                                System.Diagnostics.Process.Start("https://cytevel.example");
                                this.Close();
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // The table starts empty here and is refilled by the background load worker.
            dt = new DataTable();

            GetPrintersInstalled(isFirstTime: true);

            // The userid1 setting, trimmed, names a per-user folder under the monthly folder. The
            // three subfolders below are created inside it.
            String mUserid = AppConfiguration.GetAppConfig("userid1");
            mTargetPathStep2 = mTargetPathStep1 + @"\" + mUserid.Trim();
            if (!System.IO.Directory.Exists(mTargetPathStep2))
            {
                System.IO.Directory.CreateDirectory(mTargetPathStep2);
            }

            String mTargetPathStep3 = mTargetPathStep2 + @"\" + "안내문정보1";
            if (!System.IO.Directory.Exists(mTargetPathStep3))
            {
                System.IO.Directory.CreateDirectory(mTargetPathStep3);
            }

            String mTargetPathStep4 = mTargetPathStep2 + @"\" + "안내문조회";
            if (!System.IO.Directory.Exists(mTargetPathStep4))
            {
                System.IO.Directory.CreateDirectory(mTargetPathStep4);
            }

            String mTargetPathStep5 = mTargetPathStep2 + @"\" + "홈택스종합소득세접수증";
            if (!System.IO.Directory.Exists(mTargetPathStep5))
            {
                System.IO.Directory.CreateDirectory(mTargetPathStep5);
            }

            mPathHomeTaxJonhap_jeobsu = mTargetPathStep5;

            // The timer starts only after every folder exists. If the update prompt closes the
            // form, Load returns before reaching this line.
            timer1.Start();
        }

        private void btnLoadExcel_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string mExcelFileFullName = openFileDialog1.FileName;
            // The folder is the full path minus the bare file name, so it keeps its trailing
            // separator. For example, "C:\data\list.xlsx" minus "list.xlsx" gives "C:\data\".
            string mExcelFolder = mExcelFileFullName.Substring(0, mExcelFileFullName.Length - openFileDialog1.SafeFileName.Length);

            // Both values are saved so the reload button can reopen the same file later without
            // the dialog.
            AppConfiguration.SetAppConfig("jonghapfile", mExcelFileFullName);
            AppConfiguration.SetAppConfig("jonghapfolder", mExcelFolder);

            mExcelFileName = mExcelFileFullName;

            // Rows are cleared before the background load refills the table; the grid is detached
            // first so it does not show a half-filled table. A load still running is left to end.
            if (backgroundWorker1.IsBusy) return;
            dt.Clear();
            dataGridView1.DataSource = null;

            // The worker reads mExcelFileName, which is assigned before this call.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// The IsBusy check comes before anything changes, so a running load keeps its file name
        /// and its table.
        /// </summary>
        private void btnLoadExcelAgain_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy) return;
            // Reads the path saved by the most recent FileOk.
            mExcelFileName = AppConfiguration.GetAppConfig("jonghapfile");

            dt.Clear();
            dataGridView1.DataSource = null;

            backgroundWorker1.RunWorkerAsync();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The menu state is reset before each run, so the login worker starts from the initial
            // step.
            goMenu = (int)GoMenu.Initialize;

            // At least one of the three options must be checked. Otherwise nothing starts and no
            // printer is changed.
            if (!chkOption01.Checked && !chkOption02.Checked && !chkOption03.Checked)
            {
                MessageBox.Show("작업할 내용을 선택해 주세요.");
                return;
            }

            // The printer is switched only when the current default is not already the PDF
            // printer. The old name is stored so a later non-PDF run can put it back.
            if (chkPrintPdf.Checked == true && !lblDefaultPrinter.Text.Equals("Microsoft Print to PDF"))
            {
                mPreviousPrinterName = lblDefaultPrinter.Text;
                ChangeDefaultPrinter("Microsoft Print to PDF");
            }
            else if (!chkPrintPdf.Checked && mPreviousPrinterName.Length > 0)
            {
                // Without PDF output, the default that a PDF run replaced is set back.
                ChangeDefaultPrinter(mPreviousPrinterName);
            }

            backgroundWorkerLOGIN.RunWorkerAsync();
        }

        private void btnRuningStop_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Windows spooler call that sets the system default printer by name.
        /// </summary>
        [DllImport("Winspool.drv")] static extern bool SetDefaultPrinter(string printerName);

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Console.WriteLine("{0}", e.RowIndex);
            // A header click reports row -1. It is ignored, so currentIndex keeps its last valid
            // row.
            if (e.RowIndex < 0)
            {
                return;
            }
            currentIndex = e.RowIndex;
            // The label shows the row number counted from 1, then the value in the mJuminIndex
            // column of that row.
            lbCurrentCompany.Text = String.Format("{0} {1}", currentIndex + 1, dataGridView1.Rows[currentIndex].Cells[mJuminIndex].Value.ToString());
        }
    }
}
