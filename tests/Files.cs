/*
 * Builds temporary folders and .xlsx files. Each sheet goes into its own new folder under the temp
 * path and is written from cell A1 row by row. Header is the four-column header row that the
 * screens read.
 */
using System;
using System.IO;
using ClosedXML.Excel;

namespace LANVITO.Tests
{
    public static class Files
    {
        public static string NewFolder()
        {
            // Format "N" gives 32 hex digits without dashes, so each call yields a distinct folder
            // name.
            var path = Path.Combine(Path.GetTempPath(), "lanvito-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>An .xlsx whose first sheet holds the rows given, the first being the header.</summary>
        public static string Sheet(params string[][] rows)
        {
            var path = Path.Combine(NewFolder(), "list.xlsx");
            Write(path, rows);
            return path;
        }

        /// <summary>
        /// Saves a new workbook over any file at path, which lets a test change a list that a
        /// screen has already loaded.
        /// </summary>
        public static void Write(string path, params string[][] rows)
        {
            using (var book = new XLWorkbook())
            {
                var sheet = book.AddWorksheet("Sheet1");
                for (int i = 0; i < rows.Length; i++)
                    for (int j = 0; j < rows[i].Length; j++)
                        sheet.Cell(i + 1, j + 1).SetValue(rows[i][j]);
                book.SaveAs(path);
            }
        }

        public static readonly string[] Header = { "대표자명", "거래처명", "사업자번호", "주민번호" };
    }
}
