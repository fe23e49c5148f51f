/*
 * Drives the 법인세 screen from the main window. Each test saves the login settings, opens
 * FormBeobin, loads a generated sheet of company rows, waits for the company total, then clicks
 * btnPrint. It waits until lbStatus02 reads 출력종료 and compares the HomeTax print log of (section,
 * business number) pairs, where numbers appear without hyphens. The fixture runs serially because
 * every test writes the same settings file and drives the same main window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace LANVITO.Tests
{
    /// <summary>법인세 출력하기 over a company list, and the printer panels of both screens.</summary>
    [TestFixture, NonParallelizable]
    public class BeobinTests
    {
        /// <summary>
        /// Rows are name, company, business number and an empty last column. Hana's "111-11-11111"
        /// is logged as "1111111111".
        /// </summary>
        public static readonly string[] Hana = { "김하나", "하나상사", "111-11-11111", "" };
        public static readonly string[] Duri = { "이두리", "두리상회", "222-22-22222", "" };
        static readonly string[] Nobody = { "최네시", "네시상사", "444-44-44444", "" };
        /// <summary>
        /// Its number "555-55" is shorter than the others. A run that includes it is expected to
        /// raise an ArgumentOutOfRangeException message box and still go on to the next rows.
        /// </summary>
        static readonly string[] ShortNumber = { "정다섯", "다섯상점", "555-55", "" };

        [TearDown]
        public void TearDown()
        {
            LoginTests.CloseAll();
            // Makes Office_Laser the CUPS default printer again, which the printer-panel test
            // expects to find when it starts.
            System.Diagnostics.Process.Start("lpadmin", "-d Office_Laser").WaitForExit();
        }

        /// <summary>
        /// Opens the screen and loads a sheet of a header row plus the given rows. Open(Hana, Duri)
        /// waits for "총 거래처 수 : 2" before returning.
        /// </summary>
        static FormBeobin Open(params string[][] companies)
        {
            LoginTests.Settings("taxoffice", "pass1234", "김세무(Kim)0005678", "cert5678");
            Ui.Click(Ui.Main, "btnBeobin");
            var form = Ui.WaitForm<FormBeobin>();
            Ui.ChooseFile(form, "btnLoadExcel", "openFileDialog1", Files.Sheet(new[] { Files.Header }.Concat(companies).ToArray()));
            Ui.WaitUntil(() => Ui.Text(form, "lbTotal") == "총 거래처 수 : " + companies.Length, what: "the company list");
            return form;
        }

        static void Print(FormBeobin form)
        {
            // Clearing the log first means Printed() holds only this run's pages.
            HomeTax.ClearPrintLog();
            Ui.Click(form, "btnPrint");
            Ui.WaitUntil(() => Ui.Text(form, "lbStatus02") == "출력종료", 900, "the end of the run");
        }

        [Test]
        public void AllAtOncePrintsEachKnownCompanysWholeReport()
        {
            var form = Open(Hana, ShortNumber, Nobody, Duri);
            HomeTax.ClearPrintLog();
            Ui.Click(form, "btnPrint");
            // Neither ShortNumber nor Nobody appears in the expected log, so only Hana and Duri
            // are printed, in sheet order.
            Assert.That(Ui.AnswerMessageBox(600), Does.Contain("ArgumentOutOfRangeException"));
            Ui.WaitUntil(() => Ui.Text(form, "lbStatus02") == "출력종료", 900, "the end of the run");
            Assert.That(HomeTax.Printed(), Is.EqualTo(new[] {
                Tuple.Create("법인세 신고도움 서비스 전체", "1111111111"), Tuple.Create("법인세 신고도움 서비스 전체", "2222222222") }));
        }

        [Test]
        public void BySectionPrintsExactlyTheTickedSections()
        {
            var form = Open(Hana, Duri);
            // radioButton2 selects printing by section. With only checkBox1 and checkBox6 ticked,
            // each company gets 주요안내 then 세법도우미.
            Ui.Run(() => Ui.Get<RadioButton>(form, "radioButton2").Checked = true);
            foreach (var box in new[] { "checkBox1", "checkBox2", "checkBox3", "checkBox4", "checkBox5", "checkBox6" })
                Ui.Check(form, box, box == "checkBox1" || box == "checkBox6");
            Print(form);
            Assert.That(HomeTax.Printed(), Is.EqualTo(new[] {
                Tuple.Create("주요안내", "1111111111"), Tuple.Create("세법도우미", "1111111111"),
                Tuple.Create("주요안내", "2222222222"), Tuple.Create("세법도우미", "2222222222") }));
        }

        [Test]
        public void AFailedLoginIsTriedAgain()
        {
            var form = Open(Hana);
            AppConfiguration.SetAppConfig("userid1", "nobody"); // has no certificate to choose
            Ui.Click(form, "btnPrint");
            // This waits only until the form's driver exists. The first login is then under way
            // with the wrong id, and the right one is saved back for the retry to use.
            Ui.WaitUntil(() => Ui.Get<OpenQA.Selenium.IWebDriver>(form, "driver") != null, 60, "the browser");
            AppConfiguration.SetAppConfig("userid1", "taxoffice");
            Ui.WaitUntil(() => Ui.Text(form, "lbStatus02") == "출력종료", 900, "the end of the run");
            Assert.That(HomeTax.Printed(), Is.EqualTo(new[] { Tuple.Create("법인세 신고도움 서비스 전체", "1111111111") }));
        }

        /// <summary>
        /// The lblDefaultPrinter label must follow the combo as soon as the selection changes.
        /// </summary>
        static void Choose(Form form, string printer)
        {
            var combo = Ui.Get<ComboBox>(form, "PrinterCbo");
            Ui.Run(() => combo.SelectedItem = printer);
            Assert.That(Ui.Text(form, "lblDefaultPrinter"), Is.EqualTo(printer));
        }

        [Test]
        public void PrinterPanelsFollowTheChosenPrinterAndPdfMakesTheFolders()
        {
            Ui.Click(Ui.Main, "btnJonghap");
            var jonghap = Ui.WaitForm<FormJonghap>();
            Assert.That(Ui.Text(jonghap, "lblDefaultPrinter"), Is.EqualTo("Office_Laser"));
            Assert.That(Ui.Run(() => Ui.Get<ComboBox>(jonghap, "PrinterCbo").Items.Cast<string>().OrderBy(p => p).ToArray()),
                Is.EqualTo(new[] { "Office_Color", "Office_Laser" }));
            Choose(jonghap, "Office_Color");
            Choose(jonghap, "Office_Laser");

            var form = Open(Hana);
            // With delayspeed empty, GetDelaySpeed falls back to 10.
            AppConfiguration.SetAppConfig("delayspeed", "");
            Choose(form, "Office_Color");
            Ui.Check(form, "chkPrintPdf", true);
            Assert.That(Ui.MessageBoxShown(), Is.False);
            Print(form);
            var save = AppConfiguration.GetAppConfig("SaveDefaultPath");
            Assert.That(Directory.Exists(Path.Combine(save, "법인세신고도움서비스", "taxoffice", "사업자명별")));
            // The PDF path is the save folder, then 법인세신고도움서비스, then the HomeTax id (taxoffice),
            // then 사업자명별, then 일괄출력_ plus the company name.
            Assert.That(Ui.Run(() => Clipboard.GetText()), Is.EqualTo(save + @"\법인세신고도움서비스\taxoffice\사업자명별\일괄출력_하나상사.pdf"));
            Assert.That(HomeTax.Printed(), Is.EqualTo(new[] { Tuple.Create("법인세 신고도움 서비스 전체", "1111111111") }));
            Ui.Check(form, "chkPrintPdf", false);
            // Unticking PDF leaves the chosen printer in place.
            Assert.That(Ui.Text(form, "lblDefaultPrinter"), Is.EqualTo("Office_Color"));
        }
    }
}
