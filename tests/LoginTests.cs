/*
 * Runs the 출력하기 flow as far as the first menu, using different certificate settings. Settings
 * writes every login key plus a fresh save folder. Jonghap opens the screen, loads the clients
 * under Files.Header and sets the three option boxes. CloseAll quits the web driver held by each
 * open 종합소득세 or 법인세 screen, then closes the screens. Other fixtures reuse these three helpers. A
 * test passes when the status label reaches the option 1 menu text within 120 seconds, or, for an
 * unknown certificate, when the list appears and the login stops there.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using OpenQA.Selenium;

namespace LANVITO.Tests
{
    /// <summary>출력하기 through the Edge and HomeTax stand-ins: the login and the way to the menus.</summary>
    [TestFixture, NonParallelizable]
    public class LoginTests
    {
        /// <summary>
        /// The second ID and password default to empty, so every call overwrites any value left in
        /// the configuration by an earlier test.
        /// </summary>
        public static void Settings(string user, string password, string certificate, string certificatePassword, string user2 = "", string password2 = "")
        {
            AppConfiguration.SetAppConfig("SaveDefaultPath", Files.NewFolder());
            AppConfiguration.SetAppConfig("userid1", user);
            AppConfiguration.SetAppConfig("userpw1", password);
            AppConfiguration.SetAppConfig("userid2", user2);
            AppConfiguration.SetAppConfig("userpw2", password2);
            AppConfiguration.SetAppConfig("pbid", certificate);
            AppConfiguration.SetAppConfig("pbpw", certificatePassword);
            AppConfiguration.SetAppConfig("delayspeed", "2");
        }

        /// <summary>종합소득세 with the client list loaded and only the given options ticked.</summary>
        public static FormJonghap Jonghap(string[][] clients, params string[] options)
        {
            Ui.Click(Ui.Main, "btnJonghap");
            var form = Ui.WaitForm<FormJonghap>();
            // The header is prepended here, so clients holds data rows only.
            Ui.ChooseFile(form, "btnLoadExcel", "openFileDialog1", Files.Sheet(new[] { Files.Header }.Concat(clients).ToArray()));
            // For OneClient the label must read "총 거래처 수 : 1".
            Ui.WaitUntil(() => Ui.Text(form, "lbTotal") == "총 거래처 수 : " + clients.Length, what: "the client list");
            foreach (var box in new[] { "chkOption01", "chkOption02", "chkOption03" })
                Ui.Check(form, box, options.Contains(box));
            return form;
        }

        public static readonly string[][] OneClient = { HomeTax.Kim };

        /// <summary>Closes the screens and the browsers they left open.</summary>
        public static void CloseAll()
        {
            // OpenForms is read inside Ui.Run, on the UI thread that owns the forms.
            foreach (var form in Ui.Run(() => Application.OpenForms.Cast<Form>().Where(f => f is FormJonghap || f is FormBeobin).ToList()))
            {
                // The driver member is null when no browser was started, hence the
                // null-conditional Quit; a Quit failure is swallowed so the remaining screens
                // still close.
                var driver = Ui.Get<IWebDriver>(form, "driver");
                try { driver?.Quit(); } catch (WebDriverException) { }
            }
            Ui.CloseAllButMain();
        }

        [TearDown]
        public void TearDown() => CloseAll();

        [Test]
        public void CertificateNamedInSettingsLogsInAndReachesOptionOne()
        {
            Settings("taxoffice", "pass1234", "이회계(Lee)0009012", "cert9012");
            var form = Jonghap(OneClient, "chkOption01");
            Ui.Click(form, "btnPrint");
            Ui.WaitUntil(() => Ui.Text(form, "lbStatus02") == "101종합소득세신고도움서비스", 120, "option 1's worker");
        }

        [Test]
        public void NewSystemIdIsAskedAfterTheCertificate()
        {
            // Here userid2 and userpw2 are also set, so the login must get past the second ID
            // prompt to reach option 1.
            Settings("hangil", "pass5678", "박대표(Park)0003456", "cert3456", "hangil2024", "newpass99");
            var form = Jonghap(OneClient, "chkOption01");
            Ui.Click(form, "btnPrint");
            Ui.WaitUntil(() => Ui.Text(form, "lbStatus02") == "101종합소득세신고도움서비스", 120, "option 1's worker");
        }

        [Test]
        public void WithoutCertificateNameTheOnlyCertificateIsTaken()
        {
            // An empty certificate name must still lead to a login, by taking the single
            // certificate.
            Settings("solo", "solo1234", "", "cert7890");
            var form = Jonghap(OneClient, "chkOption01");
            Ui.Click(form, "btnPrint");
            Ui.WaitUntil(() => Ui.Text(form, "lbStatus02") == "101종합소득세신고도움서비스", 120, "option 1's worker");
        }

        [Test]
        public void UnknownCertificateNameListsEveryCertificate()
        {
            Settings("taxoffice", "pass1234", "없는인증서(None)0000000", "cert0000");
            var form = Jonghap(OneClient, "chkOption01");
            Ui.Click(form, "btnPrint");
            // Allows up to 120 seconds for the browser login to reach the certificate choice and
            // report the mismatch.
            Assert.That(Ui.AnswerMessageBox(120), Is.EqualTo("일치하는 인증서가 없습니다."));
            var list = Ui.WaitForm<FormPBList>();
            // The non-empty lines of tbPBList must be exactly these three certificate names, in
            // this order.
            Assert.That(Ui.Run(() => Ui.Get<TextBox>(list, "tbPBList").Lines.Where(l => l.Length > 0).ToArray()),
                Is.EqualTo(new[] { "세무법인한길(Hangil)0001234", "김세무(Kim)0005678", "이회계(Lee)0009012" }));
            // Closing the list ends the login; no menu is looked for in the closed browser.
            Ui.CloseAll<FormPBList>();
            // Waits for the login worker to stop; neither the menu worker may then be running nor
            // the error flag set.
            Ui.WaitUntil(() => !Ui.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerLOGIN").IsBusy, what: "the login to end");
            Assert.That(Ui.Get<System.ComponentModel.BackgroundWorker>(form, "bgGoMenu").IsBusy || Ui.Get<bool>(form, "isErrorIssued"), Is.False);
        }
    }
}
