/*
 * Walks a folder tree depth-first and, for each Excel workbook, reads slope geometry from its "TL"
 * sheet: H, m1, m2, Bo and up to ten layers. It turns that geometry into a list of X,Y
 * cross-section points and writes them to a "_points.csv" file beside the workbook. The public
 * entry creates one hidden Excel instance, and the recursive method reuses it for every file
 * before it is quit in a finally. Progress and errors are logged to the ListBox. Cancellation is
 * checked per file, per subfolder and per layer row, and it or any file error rethrows and ends
 * the whole run.
 */
using System;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ZALRERIA.Services
{
    public class VeMatCatService
    {
        public void XuatPointsCsv(string folderPath, ListBox listBox, CancellationToken _token)
        {
            GlobalHelper.AddDetailRunning(listBox, Constants.Icon.Space);
            GlobalHelper.AddDetailRunning(listBox, "🕜Bắt đầu tạo mô hình mặt cắt cho các phân đoạn");
            GlobalHelper.AddDetailRunning(listBox, Constants.Icon.Space);
            // Excel is bound late through COM, so every call on excelApp and the workbooks is
            // resolved at runtime.
            dynamic excelApp = Interaction.CreateObject("Excel.Application");
            excelApp.Visible = false;
            excelApp.DisplayAlerts = false;

            try
            {
                XuatPointsCsv_DeQuy(folderPath, excelApp, listBox, _token);
            }
            finally
            {
                // Quit is wrapped so that a failure there cannot replace an exception already
                // propagating from the walk. The forced collection then finalizes the COM wrappers
                // so the Excel process can exit.
                try { excelApp?.Quit(); } catch { }
                excelApp = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        private void XuatPointsCsv_DeQuy(string folderPath, dynamic excelApp, ListBox listBox, CancellationToken _token)
        {
            // Files in a folder are handled before its subfolders are recursed into.
            foreach (var file in Directory.GetFiles(folderPath))
            {
                _token.ThrowIfCancellationRequested();

                // EndsWith here is case-sensitive, so an upper-case extension such as ".XLSX" is
                // skipped.
                if (!(file.EndsWith(".xlsx") || file.EndsWith(".xls") || file.EndsWith(".xlsm")))
                    continue;
                // Names starting with "~$" are Excel's temporary owner files for open workbooks.
                if (Path.GetFileName(file).StartsWith("~$"))
                    continue;

                GlobalHelper.AddDetailRunning(listBox, "🕜Xuất points CSV: " + Path.GetFileName(file));

                dynamic workbook = null;
                dynamic wsTL = null;

                try
                {
                    workbook = excelApp.Workbooks.Open(file, ReadOnly: true, UpdateLinks: 0);
                    wsTL = GlobalHelper.GetSheetSafe(workbook, "TL");

                    if (wsTL == null)
                    {
                        GlobalHelper.AddDetailRunning(listBox, "❌Không có sheet TL - Bỏ qua: " + Path.GetFileName(file));
                        GlobalHelper.AddDetailRunning(listBox, Constants.Icon.Space);
                        // The continue still runs the finally below, so the workbook is closed.
                        continue;
                    }

                    double H = ToDouble(wsTL.Range["G8"].Value2);
                    double m1 = ToDouble(wsTL.Range["D10"].Value2);
                    double m2 = ToDouble(wsTL.Range["D11"].Value2);
                    double Bo = ToDouble(wsTL.Range["D9"].Value2);

                    if (H <= 0 || m1 < 0 || m2 < 0)
                    {
                        GlobalHelper.AddDetailRunning(listBox, "❌H/m1/m2 không hợp lệ (H=G8, m1=D10, m2=D11) - Bỏ qua: " + Path.GetFileName(file));
                        GlobalHelper.AddDetailRunning(listBox, Constants.Icon.Space);
                        continue;
                    }

                    // 10 layer lấy từ TL (bỏ dòng tên layer rỗng)
                    var layers = ReadLayers(wsTL, _token);

                    // build points + insert đúng vị trí góc chuẩn
                    var points = BuildAllPoints(H, m1, m2, Bo, layers);

                    // Lưu CSV cùng thư mục file xlsx: tên file + "_points"
                    string dir = Path.GetDirectoryName(file);
                    string csvName = Path.GetFileNameWithoutExtension(file) + "_points.csv";
                    string csvPath = Path.Combine(dir, csvName);

                    WriteCsvXY(csvPath, points);

                    GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Done}Đã tạo: {csvName} ({points.Count} điểm)");
                    GlobalHelper.AddDetailRunning(listBox, Constants.Icon.Space);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    GlobalHelper.AddDetailRunning(listBox, "❌Lỗi " + Path.GetFileName(file) + ": " + ex.Message);
                    // Any non-cancellation error is logged and rethrown, so no further files or
                    // folders are processed. The finally still closes this workbook.
                    throw;
                }
                finally
                {
                    // Closing with false discards any changes. The sheet is released before the
                    // workbook that owns it.
                    if (workbook != null) workbook.Close(false);
                    GlobalHelper.ReleaseCom(wsTL);
                    GlobalHelper.ReleaseCom(workbook);
                }
            }

            foreach (var subDir in Directory.GetDirectories(folderPath))
            {
                _token.ThrowIfCancellationRequested();
                XuatPointsCsv_DeQuy(subDir, excelApp, listBox, _token);
            }
        }
        private static List<(string Name, double H)> ReadLayers(dynamic wsTL, CancellationToken token)
        {
            var list = new List<(string Name, double H)>();

            // Value2 of a multi-cell range is a 1-based object[,], with index 1 matching row 19.
            // The as cast yields null otherwise, which the ?[] accesses below tolerate.
            var names = wsTL.Range["C19", "C28"].Value2 as object[,];
            var heights = wsTL.Range["D19", "D28"].Value2 as object[,];

            for (int i = 1; i <= 10; i++)
            {
                token.ThrowIfCancellationRequested();

                string name = (names?[i, 1]?.ToString() ?? "").Trim();
                if (string.IsNullOrWhiteSpace(name))
                    continue;

                object hv = heights?[i, 1];
                double h;
                if (hv == null || string.IsNullOrWhiteSpace(hv.ToString()))
                {
                    // A blank height falls back to 3, and a zero or negative one does the same
                    // below.
                    h = 3; // mặc định gợi ý 3m nếu TL trống
                }
                else
                {
                    h = ToDouble(hv);
                    if (h <= 0) h = 3;
                }

                list.Add((name, h));
            }

            return list;

        }
        /// <summary>
        /// Example with H=2, m1=1.5, m2=2, Bo=4: xRefs = 0, 25, 28, 32, 36, 61, because
        /// 25+1.5·2=28, 28+4=32 and 32+2·2=36. Six points are added at y=0, then six more for each
        /// layer.
        /// </summary>
        private static List<(double X, double Y)> BuildAllPoints(double H, double m1, double m2, double Bo, List<(string Name, double H)> layers)
        {
            double x_trai_tai = 0;
            double x_trai_taluy = 25;
            double x_phai_taluy = x_trai_taluy + m1 * H;
            double x_phai_tai = x_phai_taluy + Bo;
            double x_phai_ngoai_taluy = x_phai_tai + m2 * H;
            double x_phai_ngoai_tai = x_phai_ngoai_taluy + 25;

            double x_trai_dinhtai = x_phai_taluy;
            double x_phai_dinhtai = x_phai_tai;

            var xRefs = new[] { x_trai_tai, x_trai_taluy, x_trai_dinhtai, x_phai_dinhtai, x_phai_ngoai_taluy, x_phai_ngoai_tai };

            var points = new List<(double X, double Y)>(6 * (1 + layers.Count));

            for (int k = 0; k < xRefs.Length; k++)
                points.Add((xRefs[k], 0));

            double acc = 0;
            foreach (var L in layers)
            {
                // Layer heights accumulate downward, so layers of 3 and 2 give rows at y=-3 and
                // y=-5.
                acc += L.H;
                double yTop = -acc;
                for (int k = 0; k < xRefs.Length; k++)
                    points.Add((xRefs[k], yTop));
            }
            // These two inserts place the crest points (28,2) and (32,2) after (0,0),(25,0), ahead
            // of the y=0 points at 28 and 32. That makes 6·(1+layers)+2 points in total.
            points.Insert(2, (x_trai_dinhtai, H));
            points.Insert(3, (x_phai_dinhtai, H));
            return points;
        }

        private static void WriteCsvXY(string csvPath, List<(double X, double Y)> points)
        {
            // The invariant culture keeps '.' as the decimal mark, so commas only separate
            // columns. "0.###" keeps at most three decimals without trailing zeros, so 28.0
            // becomes "28" and -1.23456 becomes "-1.235".
            var inv = CultureInfo.InvariantCulture;
            var sb = new StringBuilder();
            sb.AppendLine("X,Y");

            foreach (var p in points)
                sb.Append(p.X.ToString("0.###", inv)).Append(',').Append(p.Y.ToString("0.###", inv)).AppendLine();

            // An existing CSV is overwritten, and the UTF-8 output has no byte-order mark.
            File.WriteAllText(csvPath, sb.ToString(), new UTF8Encoding(encoderShouldEmitUTF8Identifier: false));
        }
        /// <summary>
        /// The invariant parse runs first and the Vietnamese culture second. "2,5" fails under
        /// NumberStyles.Float, which does not allow a comma, but then parses as 2.5 with vi-VN.
        /// Null or unparsable input gives 0.
        /// </summary>
        internal static double ToDouble(object v)
        {
            if (v == null) return 0;
            if (v is double d) return d;

            string s = v.ToString()?.Trim() ?? "0";
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var x)) return x;
            if (double.TryParse(s, NumberStyles.Any, CultureInfo.GetCultureInfo("vi-VN"), out x)) return x;

            return 0;
        }
    }
}
