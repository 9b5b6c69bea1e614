using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZALRERIA.Tests
{
    // Makes the workbooks that the jobs read and reads back what they wrote.
    internal static class Xl
    {
        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zalreria-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // The list box that a job logs to, with its handle made as the form's is.
        public static ListBox ListBox()
        {
            var listBox = new ListBox();
            IntPtr handle = listBox.Handle;
            return listBox;
        }

        // Values going right (Row) or down (Column) from a start cell of a sheet.
        public static IEnumerable<(string Sheet, int Row, int Column, object Value)> Row(string sheet, string start, params object[] values) =>
            Line(sheet, start, 0, 1, values);

        public static IEnumerable<(string Sheet, int Row, int Column, object Value)> Column(string sheet, string start, params object[] values) =>
            Line(sheet, start, 1, 0, values);

        private static IEnumerable<(string Sheet, int Row, int Column, object Value)> Line(string sheet, string start, int down, int right, object[] values)
        {
            string letters = new string(start.TakeWhile(char.IsLetter).ToArray());
            int row = int.Parse(start.Substring(letters.Length)), column = XLHelper.GetColumnNumberFromLetter(letters);
            return values.Select((v, i) => (sheet, row + i * down, column + i * right, v));
        }

        public static void Save(string path, IEnumerable<(string Sheet, int Row, int Column, object Value)> cells, params string[] hiddenSheets)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var wb = new XLWorkbook())
            {
                foreach (var c in cells)
                {
                    if (!wb.TryGetWorksheet(c.Sheet, out IXLWorksheet ws)) ws = wb.AddWorksheet(c.Sheet);
                    ws.Cell(c.Row, c.Column).Value = XLCellValue.FromObject(c.Value);
                }
                foreach (string name in hiddenSheets) wb.Worksheet(name).Hide();
                wb.SaveAs(path);
            }
        }

        // The cells of a range, row by row: null when empty, a double or a string.
        public static object[] Read(string path, string sheet, string range)
        {
            using (var wb = new XLWorkbook(path))
                return wb.Worksheet(sheet).Range(range).Cells(false).Select(c =>
                    c.Value.IsBlank ? null : c.Value.IsNumber ? (object)c.Value.GetNumber() : c.Value.GetText()).ToArray();
        }

        // SLDV.xlsx: pressure levels in SLDC!J2:R2, one layer a row from row 4, pavement in KCAD from row 2.
        public static void SaveSldv(string folder, double[] pressures, object[][] layers, object[][] pavement)
        {
            var cells = Row("SLDC", "J2", pressures.Cast<object>().ToArray())
                .Concat(layers.SelectMany((l, i) => Row("SLDC", "A" + (4 + i), l)))
                .Concat(pavement.SelectMany((p, i) => Row("KCAD", "A" + (2 + i), p)));
            Save(Path.Combine(folder, "SLDV.xlsx"), cells);
        }
    }
}
