/*
 * Runs option 1 alone over client lists and checks the results against the HomeTax data file. Run
 * sets the standard login and the given delay, ticks only option 1, sets record mode through
 * chkboxReport, clears the print log, then prints. It waits up to 900 seconds for "출력종료". In
 * record mode, each client that gets a file must match the data file's fields and income rows, and
 * nothing may print. In print mode, the log must equal OptionOnePrints for each client in turn,
 * and no JSON may be written.
 */
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using LANVITO.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NUnit.Framework;
using static LANVITO.Tests.HomeTax;

namespace LANVITO.Tests
{
    /// <summary>종합소득세 option 1 (신고도움서비스) over a client list, against the HomeTax stand-in.</summary>
    [TestFixture, NonParallelizable]
    public class OptionOneTests
    {
        [TearDown]
        public void TearDown() => LoginTests.CloseAll();

        /// <summary>
        /// Mirrors the per-user folder for userid1 "taxoffice", the user that Settings configures.
        /// </summary>
        static string Folder(string sub)
        {
            return Path.Combine(AppConfiguration.GetAppConfig("SaveDefaultPath"), "종합소득세", DateTime.Today.ToString("yyyy-MM"), "taxoffice", sub);
        }

        static FormJonghap Run(bool report, string delay, params string[][] clients)
        {
            LoginTests.Settings("taxoffice", "pass1234", "이회계(Lee)0009012", "cert9012");
            // Overrides the "2" written by Settings; the print-mode test passes an empty delay.
            AppConfiguration.SetAppConfig("delayspeed", delay);
            var form = LoginTests.Jonghap(clients, "chkOption01");
            Ui.Check(form, "chkboxReport", report);
            // Cleared just before printing, so Printed returns only this run's documents.
            HomeTax.ClearPrintLog();
            Ui.Click(form, "btnPrint");
            Ui.WaitUntil(() => Ui.Text(form, "lbStatus02") == "출력종료", 900, "the end of the run");
            return form;
        }

        static void AssertRecorded(string[] client)
        {
            // The fields map control ids to the values shown, and rows holds the income table the
            // record must copy.
            var shown = (JObject)HomeTax.Person(client[3])["income"];
            var fields = shown["fields"];
            // Each record is named after the client's name and resident number, e.g.
            // 김하나_800101-1000001.json.
            var item = JsonConvert.DeserializeObject<JonghapItem>(File.ReadAllText(Path.Combine(Folder("안내문정보1"), client[0] + "_" + client[3] + ".json")));
            Assert.That(item.Jumin, Is.EqualTo(client[3]));
            Assert.That(new[] { item.Data01, item.Data02, item.Data03, item.Data04, item.Data05, item.Data06, item.Data07 },
                Is.EqualTo(new[] { "textbox10013", "textbox10015", "textbox10017", "textbox10019", "textbox10021", "textbox10023", "textbox10035789" }.Select(id => (string)fields[id])));
            // Each ListSuip entry's tbItem01 to tbItem13 must equal one data row's 13 cells, row
            // by row in order.
            Assert.That(item.ListSuip.Cast<JObject>().Select(r => Enumerable.Range(1, 13).Select(i => (string)r["tbItem" + i.ToString("00")])),
                Is.EqualTo(shown["rows"].Select(r => r.Select(c => (string)c))));
            Assert.That(item.SuipTotal, Is.EqualTo((string)fields["gridList2018_footerSum"]));
            Assert.That(new[] { item.TaSodeok01, item.TaSodeok08, item.Gongje01, item.Gongje07, item.Gasanse01, item.Gasanse08 },
                Is.EqualTo(new[] { "group10035721", "textbox10035794", "group6543", "group6556", "group6521", "group6539" }.Select(id => (string)fields[id])));
        }

        [Test]
        public void RecordModeWritesEachKnownClientAndTheList()
        {
            // Three clients are listed, but only the first and the third may get a record.
            var form = Run(true, "2", Kim, Choi, Lee);
            Assert.That(Directory.GetFiles(Folder("안내문정보1")).Select(Path.GetFileName).OrderBy(n => n),
                Is.EqualTo(new[] { "김하나_800101-1000001.json", "이두리_810202-2000002.json" }));
            AssertRecorded(Kim);
            AssertRecorded(Lee);
            var fields = HomeTax.Person(Lee[3])["income"]["fields"];
            // After the run, the form's tbData01 to tbData07 show the last recorded client, Lee.
            Assert.That(Enumerable.Range(1, 7).Select(i => Ui.Text(form, "tbData0" + i)),
                Is.EqualTo(new[] { "textbox10013", "textbox10015", "textbox10017", "textbox10019", "textbox10021", "textbox10023", "textbox10035789" }.Select(id => (string)fields[id])));
            Assert.That(HomeTax.Printed(), Is.Empty);

            Ui.Click(form, "btnMakeExcel");
            Assert.That(Ui.AnswerMessageBox(), Is.EqualTo("END"));
            // The parent of Folder("x") is the per-user folder, which must hold exactly one list
            // file.
            var list = Directory.GetFiles(Path.GetDirectoryName(Folder("x")), "종합소득세안내문리스트*.xlsx").Single();
            using (var book = new XLWorkbook(list))
                Assert.That(book.Worksheet(1).Column(2).CellsUsed().Select(c => c.GetString()).OrderBy(s => s),
                    Is.EqualTo(new[] { "800101-1000001", "810202-2000002", "주민번호" }));
        }

        [Test]
        public void PrintModePrintsThePreviewAndEveryStatementOfEachClient()
        {
            Run(false, "", Kim, Lee);
            var expected = new[] { Kim, Lee }.SelectMany(OptionOnePrints);
            Assert.That(HomeTax.Printed(), Is.EqualTo(expected));
            Assert.That(Directory.GetFiles(Folder("안내문정보1")), Is.Empty);
        }

        [Test]
        public void AFailingRowIsRetriedAfterANewLoginAndThenSkipped()
        {
            // The second client is listed twice, and no record may appear for either of its rows;
            // the others must still be recorded.
            Run(true, "2", Kim, Park, Lee, Park);
            Assert.That(Directory.GetFiles(Folder("안내문정보1")).Select(Path.GetFileName).OrderBy(n => n),
                Is.EqualTo(new[] { "김하나_800101-1000001.json", "이두리_810202-2000002.json" }));
        }
    }
}
