// Stand-in for DotNetSeleniumExtras.WaitHelpers (not served here): the four conditions the
// forms wait on, written on Selenium's own API. Each returns null (keep waiting) until it holds.
using System;
using OpenQA.Selenium;

namespace SeleniumExtras.WaitHelpers
{
    public static class ExpectedConditions
    {
        public static Func<IWebDriver, IAlert> AlertIsPresent()
        {
            return driver =>
            {
                try { return driver.SwitchTo().Alert(); }
                catch (NoAlertPresentException) { return null; }
            };
        }

        public static Func<IWebDriver, IWebElement> ElementExists(By locator)
        {
            return driver => driver.FindElement(locator);
        }

        public static Func<IWebDriver, IWebElement> ElementToBeClickable(By locator)
        {
            return driver =>
            {
                try
                {
                    var element = driver.FindElement(locator);
                    return element.Displayed && element.Enabled ? element : null;
                }
                catch (StaleElementReferenceException) { return null; }
            };
        }

        public static Func<IWebDriver, IWebDriver> FrameToBeAvailableAndSwitchToIt(By locator)
        {
            return driver =>
            {
                try { return driver.SwitchTo().Frame(driver.FindElement(locator)); }
                catch (NoSuchFrameException) { return null; }
            };
        }
    }
}
