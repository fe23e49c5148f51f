/*
 * Checks the receipts run. After login, btnNapbuseo starts bgwHometaxNapbuseo. Once it stops, the
 * print log must list each receipt in the data file exactly once, in order, as "접수증" plus its
 * number, with its resident number.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NUnit.Framework;

namespace LANVITO.Tests
{
    [TestFixture, NonParallelizable]
    public class ReceiptTests
    {
        [TearDown]
        public void TearDown() => LoginTests.CloseAll();

        [Test]
        public void EveryListedFilingsReceiptIsPrintedOnce()
        {
            LoginTests.Settings("taxoffice", "pass1234", "이회계(Lee)0009012", "cert9012");
            Ui.Click(Ui.Main, "btnJonghap");
            var form = Ui.WaitForm<FormJonghap>();
            HomeTax.ClearPrintLog();
            Ui.Click(form, "btnNapbuseo");
            var worker = Ui.Get<BackgroundWorker>(form, "bgwHometaxNapbuseo");
            // Waits for the worker to start first; otherwise the not-busy wait could pass before
            // it has begun.
            Ui.WaitUntil(() => worker.IsBusy, 120, "the receipts worker");
            Ui.WaitUntil(() => !worker.IsBusy, 2400, "every page of receipts");
            Assert.That(HomeTax.Printed(), Is.EqualTo(HomeTax.Data["receipts"].Select(r => Tuple.Create("접수증 " + r["no"], (string)r["jumin"]))));
        }
    }
}
