using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using ZALRERIA.Services;

namespace ZALRERIA.Tests
{
    public class VeMatCatServiceTests
    {
        [Fact]
        public void Model_writes_the_section_points_beside_each_workbook()
        {
            string folder = Xl.TempFolder();
            // H = 2, Bo = 10, m1 = 1.5, m2 = 2; N-02 has no thickness (3 m), the unnamed row is skipped.
            // Two folders hold a workbook of the same name, which Excel opens only one at a time.
            var cells = Xl.Column("TL", "G8", 2).Concat(Xl.Column("TL", "D9", 10, 1.5, 2))
                .Concat(Xl.Column("TL", "C19", "N-01", "N-02", null, "N-03")).Concat(Xl.Column("TL", "D19", 2.5, null, 9, 4));
            foreach (string km in new[] { "KM1", "KM2" }) Xl.Save(Path.Combine(folder, km, "calc.xlsx"), cells);
            var listBox = Xl.ListBox();

            new VeMatCatService().XuatPointsCsv(folder, listBox, CancellationToken.None);

            // x: 0, 25, 25 + 1.5*2 = 28, 28 + 10 = 38, 38 + 2*2 = 42, 42 + 25 = 67; crest at y = H;
            // layer bottoms at -2.5, -5.5, -9.5
            string[] xs = { "0", "25", "28", "38", "42", "67" };
            var expected = new[] { "X,Y", "0,0", "25,0", "28,2", "38,2", "28,0", "38,0", "42,0", "67,0" }
                .Concat(new[] { "-2.5", "-5.5", "-9.5" }.SelectMany(y => xs.Select(x => x + "," + y)));
            foreach (string km in new[] { "KM1", "KM2" })
                Assert.Equal(expected, File.ReadAllLines(Path.Combine(folder, km, "calc_points.csv")));
            Assert.Contains("✔️Đã tạo: calc_points.csv (26 điểm)", listBox.Items.Cast<string>());
        }

        [Fact]
        public void Model_skips_a_workbook_with_no_embankment_height()
        {
            string folder = Xl.TempFolder();
            Xl.Save(Path.Combine(folder, "calc.xlsx"), Xl.Column("TL", "G8", 0).Concat(Xl.Column("TL", "C19", "N-01")));
            var listBox = Xl.ListBox();

            new VeMatCatService().XuatPointsCsv(folder, listBox, CancellationToken.None);

            Assert.False(File.Exists(Path.Combine(folder, "calc_points.csv")));
            Assert.Contains("❌H/m1/m2 không hợp lệ (H=G8, m1=D10, m2=D11) - Bỏ qua: calc.xlsx", listBox.Items.Cast<string>());
        }
    }
}
