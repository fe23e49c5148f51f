/*
 * Drives the client-list screens through the Ui helpers, using .xlsx files built by Files. It
 * checks the row-count label, which row becomes current, the remembered last file, the template
 * download and folder opening, and the merging of saved JSON records into one Excel list. SetUp
 * gives each test a fresh save folder and the user "office". JsonsBecomeOneExcelList therefore
 * reads from save/종합소득세/<current year-month>/office. TearDown closes every screen but the main
 * window, so each test starts from the main window. The fixture is non-parallel because all tests
 * share one UI and one app configuration.
 */
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using LANVITO.Models;
using Newtonsoft.Json;
using NUnit.Framework;

namespace LANVITO.Tests
{
    [TestFixture, NonParallelizable]
    public class ExcelTests
    {
        /// <summary>
        /// Set fresh for each test as SaveDefaultPath; the logs and generated lists are looked for
        /// under it.
        /// </summary>
        string save;

        [SetUp]
        public void NewSaveFolder()
        {
            save = Files.NewFolder();
            AppConfiguration.SetAppConfig("SaveDefaultPath", save);
            AppConfiguration.SetAppConfig("userid1", "office");
        }

        [TearDown]
        public void CloseScreens()
        {
            Ui.CloseAllButMain();
        }

        /// <summary>
        /// Returns only once the screen has appeared, so callers can address its controls at once.
        /// </summary>
        static FormJonghap OpenJonghap()
        {
            Ui.Click(Ui.Main, "btnJonghap");
            return Ui.WaitForm<FormJonghap>();
        }

        [Test]
        public void JonghapReadsTheClientListAndRereadsTheLastFile()
        {
            // Three data rows under the header, so the total label must read 3 and the first row
            // becomes current.
            var path = Files.Sheet(Files.Header, HomeTax.Kim, HomeTax.Lee, HomeTax.Park);
            var form = OpenJonghap();
            Ui.ChooseFile(form, "btnLoadExcel", "openFileDialog1", path);
            Ui.WaitUntil(() => Ui.Text(form, "lbTotal") == "총 거래처 수 : 3", what: "the grid to fill");
            // The label is the 1-based row number, a space, then the resident number from the 주민번호
            // column.
            Assert.That(Ui.Text(form, "lbCurrentCompany"), Is.EqualTo("1 800101-1000001"));
            Assert.That(AppConfiguration.GetAppConfig("jonghapfile"), Is.EqualTo(path));

            // The row index is 0-based: 2 is the third client, so the label becomes "3 " plus that
            // client's number.
            Ui.ClickCell(form, "dataGridView1", "CellDoubleClick", 2);
            Assert.That(Ui.Text(form, "lbCurrentCompany"), Is.EqualTo("3 820303-1000003"));

            // Rewrites the same path with one row; the reload button must reread the path stored
            // in "jonghapfile" and not the earlier contents.
            Files.Write(path, Files.Header, HomeTax.Choi);
            var again = Ui.Get<System.Windows.Forms.Button>(form, "btnLoadExcelAgain");
            // Both clicks run in one UI-thread call, so no load can complete between them; the
            // total must still come out as 1, so the two loads must not add their rows together.
            Ui.Run(() => { again.PerformClick(); again.PerformClick(); }); // the second while the first still loads
            Ui.WaitUntil(() => Ui.Text(form, "lbTotal") == "총 거래처 수 : 1", what: "the grid to refill");
            Assert.That(Ui.Text(form, "lbCurrentCompany"), Is.EqualTo("1 830404-1000004"));
        }

        [Test]
        public void ABlankHeaderKeepsTheColumnsInPlace()
        {
            // The second header is blank, with "메모" below it. The expected labels hold the values
            // under 주민번호, 거래처명 and 사업자번호, not the cell beside them.
            var path = Files.Sheet(new[] { "대표자명", "", "거래처명", "사업자번호", "주민번호" }, new[] { "김하나", "메모", "하나상사", "111-11-11111", "800101-1000001" });
            var jonghap = OpenJonghap();
            Ui.ChooseFile(jonghap, "btnLoadExcel", "openFileDialog1", path);
            Ui.WaitUntil(() => Ui.Text(jonghap, "lbTotal") == "총 거래처 수 : 1", what: "the grid to fill");
            Assert.That(Ui.Text(jonghap, "lbCurrentCompany"), Is.EqualTo("1 800101-1000001"));

            // The same file is loaded on the 법인세 screen, whose label shows the company name and
            // business number instead of the resident number.
            Ui.Click(Ui.Main, "btnBeobin");
            var beobin = Ui.WaitForm<FormBeobin>();
            Ui.ChooseFile(beobin, "btnLoadExcel", "openFileDialog1", path);
            Ui.WaitUntil(() => Ui.Text(beobin, "lbTotal") == "총 거래처 수 : 1", what: "the grid to fill");
            Assert.That(Ui.Text(beobin, "lbCurrentCompany"), Is.EqualTo("1 하나상사 111-11-11111"));
        }

        [Test]
        public void AListWithNoRowsAsksForTheFile()
        {
            var form = OpenJonghap();
            // A header-only sheet has no data rows, so a message box appears instead of a filled
            // grid; AnswerMessageBox returns its text.
            Ui.ChooseFile(form, "btnLoadExcel", "openFileDialog1", Files.Sheet(Files.Header));
            Assert.That(Ui.AnswerMessageBox(), Is.EqualTo("엑셀 파일을 설정해 주세요."));
        }

        [Test]
        public void BeobinReadsTheCompanyListAndAClickedRowBecomesCurrent()
        {
            // The label format on this screen is the row number, the company name, then the
            // business number.
            var path = Files.Sheet(Files.Header, BeobinTests.Hana, BeobinTests.Duri);
            Ui.Click(Ui.Main, "btnBeobin");
            var form = Ui.WaitForm<FormBeobin>();
            Ui.ChooseFile(form, "btnLoadExcel", "openFileDialog1", path);
            Ui.WaitUntil(() => Ui.Text(form, "lbTotal") == "총 거래처 수 : 2", what: "the grid to fill");
            Assert.That(Ui.Text(form, "lbCurrentCompany"), Is.EqualTo("1 하나상사 111-11-11111"));
            // A single CellClick is enough here, whereas the 종합소득세 screen above needs
            // CellDoubleClick.
            Ui.ClickCell(form, "dataGridView1", "CellClick", 1);
            Assert.That(Ui.Text(form, "lbCurrentCompany"), Is.EqualTo("2 두리상회 222-22-22222"));
        }

        [Test]
        public void TemplateIsCopiedToDocumentsAndTheFoldersOpenInExplorer()
        {
            // The folder opens are expected in a log at this path, each line starting with the
            // opened folder and a colon.
            var log = Path.Combine(save, "explorer.log");
            Environment.SetEnvironmentVariable("EXPLORER_LOG", log);
            var form = OpenJonghap();
            var documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            Ui.Click(form, "btnDownloadFile");
            // Waits for the template's name to appear, since the log may exist before the
            // Documents entry is written.
            Ui.WaitUntil(() => File.Exists(log) && File.ReadAllText(log).Contains("종합소득세_표준양식.xlsx"), what: "Explorer on Documents");
            Assert.That(File.ReadAllText(log), Does.StartWith(documents + ":"));
            // The copied template's first row must equal Files.Header cell for cell.
            using (var book = new XLWorkbook(Path.Combine(documents, "종합소득세_표준양식.xlsx")))
                Assert.That(book.Worksheet(1).Row(1).CellsUsed().Select(c => c.GetString()), Is.EqualTo(Files.Header));

            // Removing the log means the next wait only succeeds once the second folder open has
            // been logged.
            File.Delete(log);
            Ui.Click(form, "btnOpenFolder");
            Ui.WaitUntil(() => File.Exists(log), what: "Explorer on the save folder");
            Assert.That(File.ReadAllLines(log)[0], Is.EqualTo(Path.Combine(save, "종합소득세") + ":"));
        }

        [Test]
        public void JsonsBecomeOneExcelList()
        {
            var form = OpenJonghap();
            // The per-user folder combines the save path, 종합소득세, the current year-month and the
            // userid1 value set in SetUp.
            var user = Path.Combine(save, "종합소득세", DateTime.Today.ToString("yyyy-MM"), "office");
            Func<string[]> lists = () => Directory.GetFiles(user, "종합소득세안내문리스트*.xlsx");

            // With no JSON files yet, the list holds only the header row; AF1 is column 32, the
            // cell the second run reads for the 가산세 value.
            Ui.Click(form, "btnMakeExcel");
            Assert.That(Ui.AnswerMessageBox(), Is.EqualTo("END"));
            Assert.That(lists().Length, Is.EqualTo(1));
            using (var book = new XLWorkbook(lists()[0]))
            {
                Assert.That(book.Worksheet(1).LastRowUsed().RowNumber(), Is.EqualTo(1));
                Assert.That(book.Worksheet(1).Cell("AF1").GetString(), Is.EqualTo("사업용계좌미신고"));
            }
            // Deleted so the next lists()[0] can only be the file made by the second run.
            File.Delete(lists()[0]);

            // SuipTotal "12,000,000 원" must come out as "12,000,000" in column 9, and Gongje01
            // "(0) 원" as an empty column 18.
            var item = new JonghapItem { Jumin = "800101-1000001", Data01 = "김하나", Data02 = "800101", SuipTotal = "12,000,000 원",
                TaSodeok06 = "6", TaSodeok07 = "7", TaSodeok08 = "8", Gongje01 = "(0) 원", Gasanse08 = "없음" };
            File.WriteAllText(Path.Combine(user, "안내문정보1", "김하나_800101-1000001.json"), JsonConvert.SerializeObject(item));
            // A record holding only Jumin still yields a row, making three used rows with the
            // header.
            File.WriteAllText(Path.Combine(user, "안내문정보1", "이두리_810202-2000002.json"), JsonConvert.SerializeObject(new JonghapItem { Jumin = "810202-2000002" }));
            Ui.Click(form, "btnMakeExcel");
            Assert.That(Ui.AnswerMessageBox(), Is.EqualTo("END"));
            using (var book = new XLWorkbook(lists()[0]))
            {
                var sheet = book.Worksheet(1);
                Assert.That(sheet.LastRowUsed().RowNumber(), Is.EqualTo(3));
                // Row order is not fixed, so the row is chosen by the resident number in column 2.
                var row = sheet.Row(2).Cell(2).GetString() == "800101-1000001" ? sheet.Row(2) : sheet.Row(3);
                Assert.That(row.Cell(1).GetString(), Is.EqualTo("김하나"));
                Assert.That(row.Cell(3).GetString(), Is.EqualTo("800101"));
                Assert.That(row.Cell(9).GetString(), Is.EqualTo("12,000,000"));
                Assert.That(new[] { row.Cell(15).GetString(), row.Cell(16).GetString(), row.Cell(17).GetString() }, Is.EqualTo(new[] { "6", "7", "8" }));
                Assert.That(row.Cell(18).GetString(), Is.EqualTo(""));
                Assert.That(row.Cell(32).GetString(), Is.EqualTo("없음"));
            }
        }
    }
}
