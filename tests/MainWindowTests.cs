/*
 * Checks main-window behaviour. The three buttons open their screens, and settings saved in 설정
 * return when it is reopened and decide where 종합소득세 makes its folders. Other tests cover the
 * Documents fallback, printing with nothing ticked, the 법인세 folder, the driver chosen from the
 * registry Edge version, and restoring the window on WM_SHOWME. TearDown closes everything but the
 * main window after each test. The fixture is non-parallel because its tests change the shared
 * configuration and the current user's registry.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace LANVITO.Tests
{
    [TestFixture, NonParallelizable]
    public class MainWindowTests
    {
        [TearDown]
        public void CloseScreens()
        {
            Ui.CloseAllButMain();
        }

        [Test]
        public void ButtonsOpenTheThreeScreens()
        {
            Ui.Click(Ui.Main, "btnJonghap");
            Ui.WaitForm<FormJonghap>();
            Ui.Click(Ui.Main, "btnBeobin");
            Ui.WaitForm<FormBeobin>();
            Ui.Click(Ui.Main, "btnSetting");
            Ui.WaitForm<FormSetting>();
        }

        [Test]
        public void SettingsAreSavedAndUsedForTheSaveFolders()
        {
            // The folder is typed into the form rather than set in the configuration, so only
            // btnSave can store it.
            var save = Files.NewFolder();
            Ui.Click(Ui.Main, "btnSetting");
            var setting = Ui.WaitForm<FormSetting>();
            Ui.SetText(setting, "tbUserid1", "taxoffice");
            Ui.SetText(setting, "tbUserpw1", "secret");
            Ui.SetText(setting, "tbPbid", "홍길동(Hong)0001");
            Ui.SetText(setting, "tbDelaySpeed", "2");
            Ui.SetText(setting, "tbSaveDefaultPath", save);
            Ui.Click(setting, "btnSave");
            // Saving hides the form, so its Visible flag going false marks the save as done.
            Ui.WaitUntil(() => !setting.Visible, what: "설정 to close");

            // A freshly opened 설정 must show the stored values, which proves they were persisted
            // and not just kept on the old form.
            Ui.Click(Ui.Main, "btnSetting");
            setting = Ui.WaitForm<FormSetting>();
            Assert.That(Ui.Text(setting, "tbUserid1"), Is.EqualTo("taxoffice"));
            Assert.That(Ui.Text(setting, "tbPbid"), Is.EqualTo("홍길동(Hong)0001"));
            Assert.That(Ui.Text(setting, "tbDelaySpeed"), Is.EqualTo("2"));
            Assert.That(Ui.Text(setting, "tbSaveDefaultPath"), Is.EqualTo(save));
            Ui.CloseAll<FormSetting>();

            Ui.Click(Ui.Main, "btnJonghap");
            Ui.WaitForm<FormJonghap>();
            // Opening 종합소득세 must create the three subfolders under
            // save/종합소득세/<year-month>/<userid1>.
            var user = Path.Combine(save, "종합소득세", DateTime.Today.ToString("yyyy-MM"), "taxoffice");
            foreach (var sub in new[] { "안내문정보1", "안내문조회", "홈택스종합소득세접수증" })
                Assert.That(Directory.Exists(Path.Combine(user, sub)), sub);
        }

        [Test]
        public void WithoutSaveFolderTheFoldersGoUnderDocuments()
        {
            // With an empty save path, the folders must go under Documents\MZTAX instead.
            AppConfiguration.SetAppConfig("SaveDefaultPath", "");
            AppConfiguration.SetAppConfig("userid1", "nouser");
            Ui.Click(Ui.Main, "btnJonghap");
            Ui.WaitForm<FormJonghap>();
            var documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Assert.That(Directory.Exists(Path.Combine(documents, "MZTAX", "종합소득세", DateTime.Today.ToString("yyyy-MM"), "nouser", "안내문정보1")));
        }

        [Test]
        public void PrintWithNoOptionTickedStartsNothing()
        {
            Ui.Click(Ui.Main, "btnJonghap");
            var jonghap = Ui.WaitForm<FormJonghap>();
            // All three options are unticked, so btnPrint has nothing to do.
            foreach (var box in new[] { "chkOption01", "chkOption02", "chkOption03" })
                Ui.Check(jonghap, box, false);
            Ui.Click(jonghap, "btnPrint");
            Assert.That(Ui.AnswerMessageBox(), Is.EqualTo("작업할 내용을 선택해 주세요."));
            // The login worker must not have started after the message.
            Assert.That(Ui.Get<System.ComponentModel.BackgroundWorker>(jonghap, "backgroundWorkerLOGIN").IsBusy, Is.False);
        }

        [Test]
        public void BeobinMakesItsFolder()
        {
            var save = Files.NewFolder();
            // Opening 법인세 must create its folder directly under the save path.
            AppConfiguration.SetAppConfig("SaveDefaultPath", save);
            Ui.Click(Ui.Main, "btnBeobin");
            Ui.WaitForm<FormBeobin>();
            Assert.That(Directory.Exists(Path.Combine(save, "법인세신고도움서비스")));
        }

        [Test]
        public void EdgeVersionsWithTheirOwnDriverOpenBothScreens()
        {
            // Only the major number counts: version 118.0.2088.46 must select
            // "msedgedriver_118.exe" on both screens.
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Edge\BLBeacon"))
                key.SetValue("version", "118.0.2088.46");
            try
            {
                Ui.Click(Ui.Main, "btnJonghap");
                Form jonghap = Ui.WaitForm<FormJonghap>();
                Ui.Click(Ui.Main, "btnBeobin");
                Form beobin = Ui.WaitForm<FormBeobin>();
                foreach (var form in new[] { jonghap, beobin })
                {
                    Assert.That(Ui.Run(() => form.Visible), form.Name);
                    Assert.That(Ui.Get<string>(form, "eddriver_path"), Is.EqualTo("msedgedriver_118.exe"));
                }
                // Neither screen may have raised a message box about the browser or driver.
                Assert.That(Ui.MessageBoxShown(), Is.False);
            }
            finally
            {
                // This deletes the whole SOFTWARE\Microsoft\Edge tree of the current user, not
                // just the BLBeacon key written above.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Edge");
            }
        }

        [Test]
        public void ShowMeBringsTheMinimisedWindowBack()
        {
            // The window is minimised first, so a Normal state afterwards can only come from
            // handling the message.
            Ui.Run(() => Ui.Main.WindowState = FormWindowState.Minimized);
            Ui.Run(() =>
            {
                // WndProc is protected, so reflection calls it directly with a WM_SHOWME message
                // built for the main window's handle.
                var message = Message.Create(Ui.Main.Handle, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                typeof(Form1).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(Ui.Main, new object[] { message });
            });
            Assert.That(Ui.Run(() => Ui.Main.WindowState), Is.EqualTo(FormWindowState.Normal));
        }
    }
}
