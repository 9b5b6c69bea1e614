using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using ZALRERIA.Services;

namespace ZALRERIA.Tests
{
    public class XBCServiceTests
    {
        [Fact]
        public void Summary_gathers_one_row_per_workbook_into_Book1()
        {
            string folder = Xl.TempFolder();
            Xl.Save(Path.Combine(folder, "a.xlsx"), Xl.Column("TL", "C3", "MCKT 1")
                .Concat(Xl.Column("TL", "G8", 3.2, 2.5)).Concat(Xl.Column("TL", "N80", 0.456))
                .Concat(Xl.Column("TL", "R7", "Vải ĐKT", 2, 1.05, 1.35))
                .Concat(Xl.Column("SD", "D9", 0.789, 0.1, 0.2, 0.9)).Concat(Xl.Column("SD", "F8", 0, 0, 0, 4.75, 3, 4, 5))
                .Concat(Xl.Column("SD", "B16", "PVD")).Concat(Xl.Column("SD", "D20", 1.2, "Tam giác", null, 18)));
            // SD in its second fill stage, PHD visible, TD hidden
            Xl.Save(Path.Combine(folder, "KM1", "b.xlsx"), Xl.Column("TL", "C3", "MCKT 2").Concat(Xl.Column("TL", "G9", 1.5))
                .Concat(Xl.Column("SD", "F8", 1.2, 0.8, 0, 3)).Concat(Xl.Column("PHD", "C5", 20)).Concat(Xl.Column("PHD", "C21", "1 tấm/1,3m"))
                .Concat(Xl.Column("TD", "E18", 2, 6)).Concat(Xl.Column("TD", "I68", 0.3)), "TD");
            // SD in its third fill stage, CDM visible
            Xl.Save(Path.Combine(folder, "KM2", "c.xlsx"), Xl.Column("TL", "C3", "MCKT 3").Concat(Xl.Column("TL", "G9", 2))
                .Concat(Xl.Column("SD", "F8", 1, 0.9, 0.6, 3.25)).Concat(Xl.Column("CDM", "E19", 12, 250, "Ô vuông", 1.5))
                .Concat(Xl.Column("CDM", "I102", 0.054)));
            // No TL sheet: not a calculation workbook, so no row even though it has an SD sheet
            Xl.Save(Path.Combine(folder, "KM2", "notes.xlsx"), Xl.Column("SD", "F8", 1, 0.9, 0.6, 3.25));
            string output = Xl.TempFolder(), current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = output;
            try
            {
                new XBCService().TongHopTuChonThuMuc_DeQuy(folder, Xl.ListBox(), CancellationToken.None);
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }

            string book = Path.Combine(output, "Book1.xlsx");
            Assert.Equal(Constants.XBCHeader, Xl.Read(book, "TongHop", "A1:AF1"));
            object[] names = Xl.Read(book, "TongHop", "A2:A5");
            object[] Row(string name) => Xl.Read(book, "TongHop", $"A{Array.IndexOf(names, name) + 2}:AF{Array.IndexOf(names, name) + 2}");
            Assert.Equal(new object[] { "MCKT 1", 2.5, 3.2, 0.46, "Vải ĐKT", 2.0, 1.05, 1.35, "PVD", 1.2, "Tam giác", 18.0,
                "FG+ 2.25", 3.0, 0.0, 4.0, 0.0, 5.0, 0.79, 0.1, 0.2, 0.9, null, null, null, null, null, null, null, null, null, null }, Row("MCKT 1"));
            object[] b = Row("MCKT 2");
            Assert.Equal(new object[] { 1.2, null, "FG+ 1.5", null, 0.0 }, b.Skip(12).Take(5));
            Assert.Equal(new object[] { 20.0, "1 tấm/1,3m", null, null, null }, b.Skip(22).Take(5));
            object[] c = Row("MCKT 3");
            Assert.Equal(new object[] { 1.0, null, 0.9, null, "FG+ 1.25" }, c.Skip(12).Take(5));
            Assert.Equal(new object[] { 12.0, 250.0, "Ô vuông", 1.5, 0.05 }, c.Skip(27));
            Assert.All(Xl.Read(book, "TongHop", "A5:AF5"), Assert.Null);
        }
    }
}
