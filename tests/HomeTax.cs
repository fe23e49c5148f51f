using System;
using System.IO;
using System.Linq;
using NUnit.Framework;
using Newtonsoft.Json.Linq;

namespace LANVITO.Tests
{
    /// <summary>What the HomeTax stand-in holds and what it printed.</summary>
    public static class HomeTax
    {
        public static JObject Data = JObject.Parse(File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../../stubs/hometax/data.json")));

        public static JObject Person(string jumin) => (JObject)Data["persons"][jumin.Replace("-", "")];

        static string LogPath => Path.Combine(Environment.GetEnvironmentVariable("HOMETAX_STATE"), "print.log");

        public static void ClearPrintLog() => File.Delete(LogPath);

        /// <summary>The printed documents, in order, as (document, client).</summary>
        public static Tuple<string, string>[] Printed()
        {
            if (!File.Exists(LogPath))
                return new Tuple<string, string>[0];
            return File.ReadAllLines(LogPath).Select(l => l.Split('\t')).Select(f => Tuple.Create(f[0], f[1])).ToArray();
        }
    }
}
