/*
 * Runs options 2 and 3 of 종합소득세, alone and together with option 1, and compares the print log and
 * saved letters with the data file. Run uses the standard login, ticks only the named options,
 * clears the print log, and waits up to 1500 seconds for the end status. Option2 builds the
 * expected print sequence for one client.
 */
using System;
using System.IO;
using System.Linq;
using LANVITO.Models;
using Newtonsoft.Json;
using NUnit.Framework;
using static LANVITO.Tests.HomeTax;

namespace LANVITO.Tests
{
    /// <summary>종합소득세 options 2 (보험료 조회) and 3 (안내문조회), alone and with option 1.</summary>
    [TestFixture, NonParallelizable]
    public class OptionTwoThreeTests
    {
        [TearDown]
        public void TearDown() => LoginTests.CloseAll();

        static void Run(string[][] clients, params string[] options)
        {
            LoginTests.Settings("taxoffice", "pass1234", "이회계(Lee)0009012", "cert9012");
            var form = LoginTests.Jonghap(clients, options);
            HomeTax.ClearPrintLog();
            Ui.Click(form, "btnPrint");
            Ui.WaitUntil(() => Ui.Text(form, "lbStatus02") == "출력종료", 1500, "the end of the run");
        }

        static Tuple<string, string>[] Option2(string[] client)
        {
            // Without dashes, as the data file's keys and the print log use it.
            var jumin = client[3].Replace("-", "");
            // Each workplace adds its premium page, then one help page for each k from 1 to helps.
            // A workplace with helps 2 yields three entries: the premium page, then help pages 1
            // and 2.
            return HomeTax.Person(jumin)["insurance"].SelectMany(w =>
                new[] { Tuple.Create("연금건강고용산재보험료 " + w["name"], jumin) }.Concat(
                    Enumerable.Range(1, (int)w["helps"]).Select(k => Tuple.Create("종합소득세 신고도움 서비스 " + w["name"] + " " + k, jumin)))).ToArray();
        }

        static string Letters => Path.Combine(AppConfiguration.GetAppConfig("SaveDefaultPath"), "종합소득세", DateTime.Today.ToString("yyyy-MM"), "taxoffice", "안내문조회");

        [Test]
        public void OptionTwoPrintsEveryWorkplaceAndFilingHelpPopup()
        {
            Run(new[] { Kim, Lee }, "chkOption02");
            Assert.That(HomeTax.Printed(), Is.EqualTo(Option2(Kim).Concat(Option2(Lee))));
        }

        [Test]
        public void OptionThreeSavesOrPrintsEachClientsLetter()
        {
            // Five clients: one saves its letter as JSON, three produce text files, and three
            // letters are printed.
            Run(new[] { Kim, Lee, Park, Choi, Jung }, "chkOption03");
            Assert.That(Directory.GetFiles(Letters).Select(Path.GetFileName).OrderBy(n => n), Is.EqualTo(new[] {
                "F_모두채움납부_김하나_800101-1000001.json", "박세찌_820303-1000003_일반우편.txt", "최네시_830404-1000004_미등록.txt",
                "정다섯_850505-1000005_조회내역없음.txt" }.OrderBy(n => n)));
            Assert.That(HomeTax.Printed(), Is.EqualTo(new[] {
                Tuple.Create("안내문 F유형", "8001011000001"), Tuple.Create("안내문 A유형", "8102022000002"), Tuple.Create("안내문 B유형", "8203031000003") }));

            // letters[1] is the entry whose values the saved JSON must match.
            var letter = HomeTax.Person(Kim[3])["letters"][1];
            var result = JsonConvert.DeserializeObject<InfoResult>(File.ReadAllText(Path.Combine(Letters, "F_모두채움납부_김하나_800101-1000001.json")));
            Assert.That(new[] { result.Name, result.Jumin, result.Tax01, result.Tax02, result.ARS },
                Is.EqualTo(new[] { "김하나", "800101-1000001", (string)letter["tax01"], (string)letter["tax02"], (string)letter["ars"] }));
            // ListItem deserialises to JObject entries, so each is turned into an Infoitem before
            // comparing.
            var items = result.ListItem.Cast<Newtonsoft.Json.Linq.JObject>().Select(i => JsonConvert.DeserializeObject<Infoitem>(i.ToString())).ToList();
            Assert.That(items.Select(i => new[] { i.SType, i.CompanyName, i.CompanyNo, i.Jikeup, i.TotalSuip, i.Sodeuk, i.Woncheonse, i.Ucode, i.Dansun }),
                Is.EqualTo(letter["items"].Select(i => i.Select(c => (string)c))));
        }

        [Test]
        public void TickedOptionsRunInOrderForEachClient()
        {
            // Each client must finish option 1, option 2 and its letter, in that order, before the
            // next client starts.
            Run(new[] { Kim, Lee }, "chkOption01", "chkOption02", "chkOption03");
            var kimLetter = Tuple.Create("안내문 F유형", "8001011000001");
            var leeLetter = Tuple.Create("안내문 A유형", "8102022000002");
            Assert.That(HomeTax.Printed(), Is.EqualTo(
                OptionOnePrints(Kim).Concat(Option2(Kim)).Concat(new[] { kimLetter }).Concat(OptionOnePrints(Lee)).Concat(Option2(Lee)).Concat(new[] { leeLetter })));
        }
    }
}
