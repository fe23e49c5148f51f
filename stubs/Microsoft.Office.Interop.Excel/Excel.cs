// Stand-in for Excel and its COM interop (neither is on these machines): the members the forms
// call, reading and writing real .xlsx files through ClosedXML. Indexes are 1-based as in Excel.
using System;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
            Workbooks.CloseAll();
        }
    }

    public class Workbooks
    {
        readonly List<Workbook> open = new List<Workbook>();

        public Workbook Open(string filename)
        {
            return Track(new Workbook(new XLWorkbook(filename)));
        }

        /// <summary>A new workbook with one empty sheet, as Excel's Add gives.</summary>
        public Workbook Add(object template = null)
        {
            var book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            return Track(new Workbook(book));
        }

        Workbook Track(Workbook workbook)
        {
            open.Add(workbook);
            return workbook;
        }

        internal void CloseAll()
        {
            foreach (var workbook in open)
                workbook.Close();
            open.Clear();
        }
    }

    public class Workbook
    {
        readonly XLWorkbook book;

        internal Workbook(XLWorkbook book)
        {
            this.book = book;
            Sheets = new Sheets(book);
        }

        public Sheets Sheets { get; }

        public void SaveAs(string filename)
        {
            book.SaveAs(filename);
        }

        public void Close(object SaveChanges = null)
        {
            if (SaveChanges is bool save && save)
                book.Save();
            book.Dispose();
        }
    }

    public class Sheets
    {
        readonly XLWorkbook book;

        internal Sheets(XLWorkbook book)
        {
            this.book = book;
        }

        public Worksheet this[object index]
        {
            get { return new Worksheet(index is string name ? book.Worksheet(name) : book.Worksheet(Convert.ToInt32(index))); }
        }
    }

    public interface _Worksheet
    {
        Range UsedRange { get; }
        Range Range { get; }
        Range Columns { get; }
    }

    public class Worksheet : _Worksheet
    {
        readonly IXLWorksheet sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>The block from the first to the last filled cell; A1 alone on an empty sheet.</summary>
        public Range UsedRange
        {
            get { return new Range(sheet.RangeUsed() ?? sheet.Range("A1")); }
        }

        /// <summary>The whole sheet, to be indexed by address: Range["A1:B2"].</summary>
        public Range Range
        {
            get { return new Range(sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber)); }
        }

        public Range Columns
        {
            get { return UsedRange.Columns; }
        }
    }

    public class Range
    {
        enum Axis { Cells, Rows, Columns }

        readonly IXLRange range;
        readonly Axis axis;

        internal Range(IXLRange range, int axis = 0)
        {
            this.range = range;
            this.axis = (Axis)axis;
        }

        public Range Rows { get { return new Range(range, (int)Axis.Rows); } }
        public Range Columns { get { return new Range(range, (int)Axis.Columns); } }
        public Range Cells { get { return this; } }

        public int Count
        {
            get
            {
                switch (axis)
                {
                    case Axis.Rows: return range.RowCount();
                    case Axis.Columns: return range.ColumnCount();
                    default: return range.RowCount() * range.ColumnCount();
                }
            }
        }

        public Range this[int row, int column]
        {
            get { return new Range(range.Cell(row, column).AsRange()); }
        }

        public Range this[string address]
        {
            get { return new Range(range.Range(address)); }
        }

        /// <summary>
        /// One cell: its value (string, double or bool; dates as OLE numbers), null when empty.
        /// Setting a two-dimensional array fills the block from its top-left cell; a null
        /// element leaves its cell empty.
        /// </summary>
        public object Value2
        {
            get
            {
                var cell = range.FirstCell();
                if (cell.IsEmpty())
                    return null;
                var value = cell.Value;
                return value is DateTime date ? date.ToOADate() : value;
            }
            set
            {
                if (value is Array array && array.Rank == 2)
                {
                    for (int i = 0; i < array.GetLength(0); i++)
                        for (int j = 0; j < array.GetLength(1); j++)
                        {
                            var element = array.GetValue(i, j);
                            if (element != null)
                                range.Cell(i + 1, j + 1).Value = element;
                        }
                }
                else
                    range.Value = value;
            }
        }

        public void AutoFit()
        {
            range.Worksheet.Columns(range.RangeAddress.FirstAddress.ColumnNumber, range.RangeAddress.LastAddress.ColumnNumber).AdjustToContents();
        }
    }
}
