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

        // Clients of the stand-in's data file: four known persons and one it does not know.
        public static readonly string[] Kim = { "김하나", "하나상사", "111-11-11111", "800101-1000001" };
        public static readonly string[] Lee = { "이두리", "두리상회", "222-22-22222", "810202-2000002" };
        public static readonly string[] Park = { "박세찌", "세찌마트", "333-33-33333", "820303-1000003" };
        public static readonly string[] Choi = { "최네시", "네시상사", "444-44-44444", "830404-1000004" };
        public static readonly string[] Jung = { "정다섯", "다섯상점", "555-55-55555", "850505-1000005" };

        /// <summary>What option 1 prints for a client: the preview, then each statement.</summary>
        public static Tuple<string, string>[] OptionOnePrints(string[] client)
        {
            var jumin = client[3].Replace("-", "");
            return new[] { Tuple.Create("종합소득세 신고도움 서비스 미리보기", jumin) }.Concat(
                Person(jumin)["income"]["statements"].Select(s => Tuple.Create("지급명세서 " + s[3] + " " + s[5], jumin))).ToArray();
        }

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
