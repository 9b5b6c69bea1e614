// Stand-in for Microsoft Excel's automation server ("Excel.Application"), which these machines
// lack. ZALRERIA creates it with Interaction.CreateObject and drives it late-bound (dynamic); this
// holds only the members that it calls, with Excel's meaning, and hands the file work to ClosedXML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Excel
{
    [ProgId("Excel.Application")]
    public class Application
    {
        private bool _visible;

        public Application() { Workbooks = new Workbooks(); }

        public Workbooks Workbooks { get; }
        public bool DisplayAlerts { get; set; }

        // The sheets of the workbook opened or added last.
        public Sheets Worksheets => Workbooks.Last?.Sheets ?? throw new InvalidOperationException("No workbook is open.");

        // Showing Excel shows its workbooks: each one that has no file yet is written to BookN.xlsx in
        // the current directory, where the user can open it.
        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                if (value)
                    foreach (Workbook wb in Workbooks)
                        if (wb.FullName == wb.Name) wb.SaveAs(Path.Combine(Environment.CurrentDirectory, wb.Name + ".xlsx"));
            }
        }

        public void Quit()
        {
            foreach (Workbook wb in Workbooks.ToList()) wb.Close(false);
        }
    }

    public class Workbooks : IEnumerable<Workbook>
    {
        private readonly List<Workbook> _open = new List<Workbook>();
        private int _added;

        public int Count => _open.Count;
        public Workbook this[int index] => _open[index - 1];
        internal Workbook Last => _open.LastOrDefault();

        // As in Excel, a file is refused while another workbook of the same name, from any folder, is open.
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null)
        {
            string name = Path.GetFileName(Filename);
            if (_open.Any(wb => string.Equals(wb.Name, name, StringComparison.OrdinalIgnoreCase)))
                throw new COMException($"A document with the name '{name}' is already open.");
            return Track(new Workbook(new XLWorkbook(Filename), Path.GetFullPath(Filename), this));
        }

        public Workbook Add()
        {
            var book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            return Track(new Workbook(book, "Book" + ++_added, this));
        }

        internal void Remove(Workbook wb) => _open.Remove(wb);

        private Workbook Track(Workbook wb)
        {
            _open.Add(wb);
            return wb;
        }

        public IEnumerator<Workbook> GetEnumerator() => _open.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Workbook
    {
        private readonly XLWorkbook _book;
        private readonly Workbooks _owner;

        internal Workbook(XLWorkbook book, string fullName, Workbooks owner)
        {
            _book = book;
            FullName = fullName;
            _owner = owner;
        }

        // The file's path, or the bare name (Book1) while the workbook has no file.
        public string FullName { get; private set; }
        public string Name => Path.GetFileName(FullName);
        public Sheets Sheets => new Sheets(_book);

        public void Save() => _book.SaveAs(FullName);

        internal void SaveAs(string path)
        {
            _book.SaveAs(path);
            FullName = path;
        }

        public void Close(object SaveChanges = null)
        {
            if (SaveChanges is bool save && save) Save();
            _book.Dispose();
            _owner.Remove(this);
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly XLWorkbook _book;

        internal Sheets(XLWorkbook book) { _book = book; }

        // A name, or a 1-based position; a name that no sheet has throws, as in Excel.
        public Worksheet this[object index] =>
            new Worksheet(index is string name ? _book.Worksheet(name) : _book.Worksheet(Convert.ToInt32(index)));

        public IEnumerator GetEnumerator() => _book.Worksheets.Select(ws => new Worksheet(ws)).GetEnumerator();
    }

    public class Worksheet
    {
        private readonly IXLWorksheet _sheet;

        internal Worksheet(IXLWorksheet sheet) { _sheet = sheet; }

        public string Name { get => _sheet.Name; set => _sheet.Name = value; }

        // XlSheetVisibility: -1 visible, 0 hidden, 2 very hidden.
        public int Visible => _sheet.Visibility == XLWorksheetVisibility.Visible ? -1
            : _sheet.Visibility == XLWorksheetVisibility.Hidden ? 0 : 2;

        public Ranges Range => new Ranges(_sheet);
        public Range Cells => new Range(_sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber));
        public Columns Columns => new Columns(_sheet);
    }

    // Worksheet.Range["A1"], Range["A1", "B2"] and Range[cell, cell].
    public class Ranges
    {
        private readonly IXLWorksheet _sheet;

        internal Ranges(IXLWorksheet sheet) { _sheet = sheet; }

        public Range this[string address] => new Range(_sheet.Range(address));
        public Range this[object cell1, object cell2] => new Range(_sheet.Range(Corner(cell1, true), Corner(cell2, false)));

        private IXLAddress Corner(object cell, bool first)
        {
            IXLRangeAddress address = cell is Range range ? range.Address : _sheet.Range((string)cell).RangeAddress;
            return first ? address.FirstAddress : address.LastAddress;
        }
    }

    public class Columns
    {
        private readonly IXLWorksheet _sheet;

        internal Columns(IXLWorksheet sheet) { _sheet = sheet; }

        public void AutoFit() => _sheet.ColumnsUsed().AdjustToContents();
    }

    public class Range
    {
        private readonly IXLRange _range;

        internal Range(IXLRange range) { _range = range; }

        internal IXLRangeAddress Address => _range.RangeAddress;

        // A cell of this range, 1-based from its top left corner.
        public Range this[int row, int column] => new Range(_range.Cell(row, column).AsRange());

        // One cell reads as its value; several as object[,] with lower bounds 1. Value gives dates as
        // DateTime, Value2 as serial numbers.
        public object Value { get => Read(false); set => Write(value); }
        public object Value2 { get => Read(true); set => Write(value); }

        public Font Font => new Font(_range.Style.Font);
        public Interior Interior => new Interior(_range.Style.Fill);
        public Borders Borders => new Borders(_range.Style.Border);

        // XlHAlign: -4108 centre, -4131 left, -4152 right; anything else general.
        public int HorizontalAlignment
        {
            set => _range.Style.Alignment.Horizontal = value == -4108 ? XLAlignmentHorizontalValues.Center
                : value == -4131 ? XLAlignmentHorizontalValues.Left
                : value == -4152 ? XLAlignmentHorizontalValues.Right : XLAlignmentHorizontalValues.General;
        }

        private object Read(bool serialDates)
        {
            int rows = _range.RowCount(), columns = _range.ColumnCount();
            if (rows == 1 && columns == 1) return ReadCell(_range.FirstCell(), serialDates);
            var values = (object[,])Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
            for (int r = 1; r <= rows; r++)
                for (int c = 1; c <= columns; c++)
                    values[r, c] = ReadCell(_range.Cell(r, c), serialDates);
            return values;
        }

        private static object ReadCell(IXLCell cell, bool serialDates)
        {
            XLCellValue value = cell.Value; // a formula cell gives its computed value
            switch (value.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Boolean: return value.GetBoolean();
                case XLDataType.Number: return value.GetNumber();
                case XLDataType.DateTime: return serialDates ? (object)value.GetUnifiedNumber() : value.GetDateTime();
                case XLDataType.TimeSpan: return value.GetUnifiedNumber();
                default: return value.ToString();
            }
        }

        // An array fills the block from the top left corner; one value goes to every cell.
        private void Write(object value)
        {
            if (value is Array block && block.Rank == 2)
            {
                int rows = Math.Min(block.GetLength(0), _range.RowCount());
                int columns = Math.Min(block.GetLength(1), _range.ColumnCount());
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < columns; c++)
                        WriteCell(_range.Cell(r + 1, c + 1), block.GetValue(r + block.GetLowerBound(0), c + block.GetLowerBound(1)));
                return;
            }
            foreach (IXLCell cell in _range.Cells(false)) WriteCell(cell, value);
        }

        // An empty string leaves the cell empty, as in Excel.
        private static void WriteCell(IXLCell cell, object value) =>
            cell.Value = value is string text && text.Length == 0 ? Blank.Value : XLCellValue.FromObject(value);
    }

    public class Font
    {
        private readonly IXLFont _font;

        internal Font(IXLFont font) { _font = font; }

        public bool Bold { set => _font.Bold = value; }
        public string Name { set => _font.FontName = value; }
        public double Size { set => _font.FontSize = value; }
    }

    public class Interior
    {
        private readonly IXLFill _fill;

        internal Interior(IXLFill fill) { _fill = fill; }

        // An OLE colour (0x00BBGGRR), as ColorTranslator.ToOle gives it.
        public int Color { set => _fill.BackgroundColor = XLColor.FromColor(ColorTranslator.FromOle(value)); }
    }

    public class Borders
    {
        private readonly IXLBorder _border;
        private int _lineStyle = 1, _weight = 2;

        internal Borders(IXLBorder border) { _border = border; }

        // XlLineStyle: 1 continuous, -4142 none. XlBorderWeight: 2 thin, -4138 medium, 4 thick.
        public int LineStyle { get => _lineStyle; set { _lineStyle = value; Apply(); } }
        public int Weight { get => _weight; set { _weight = value; Apply(); } }

        private void Apply()
        {
            XLBorderStyleValues style = _lineStyle == -4142 ? XLBorderStyleValues.None
                : _weight == -4138 ? XLBorderStyleValues.Medium
                : _weight == 4 ? XLBorderStyleValues.Thick : XLBorderStyleValues.Thin;
            _border.OutsideBorder = style;
            _border.InsideBorder = style;
        }
    }
}
