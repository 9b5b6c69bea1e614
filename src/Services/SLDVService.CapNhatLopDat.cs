/*
 * Walks a folder tree depth-first and, for each Excel workbook found, fills fixed sheet ranges
 * with data from an SLDVModel, using one Excel application object shared by every call. Layer
 * names already in the workbook are looked up in sldv.SoilDic. Each matching layer's values are
 * written beside its name on sheet TL, and its per-pressure void ratios and Cv values go to sheet
 * eCV-P. Pavement layers from sldv.KCADs go to sheet QDAD. Every step is logged to the ListBox.
 * The token is checked throughout, and a cancellation or any other error ends the whole walk.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static ZALRERIA.Services.VeMatCatService;

namespace ZALRERIA.Services
{
    public partial class SLDVService
    {

        /// <summary>
        /// Handles the files directly in folderPath first and then recurses into each subfolder
        /// with the same arguments. The caller owns excelApp: workbooks are opened and closed here,
        /// but the application itself is never closed.
        /// </summary>
        private void CapNhatLopDat_DeQuy(string folderPath, Models.SLDVModel sldv, dynamic excelApp, ListBox listBox, CancellationToken _token)
        {
            // Duyệt qua từng file và folder con
            
            foreach (var filePath in Directory.GetFiles(folderPath))
            {
                // The extension test is case-sensitive, so a name like "A.XLSX" is skipped. Names
                // starting with "~$" and any file named SLDV.xlsx, in any letter case, are also
                // excluded.
                if ((filePath.EndsWith(".xlsx") || filePath.EndsWith(".xls") || filePath.EndsWith(".xlsm"))
                && !Path.GetFileName(filePath).StartsWith("~$")
                && !Path.GetFileName(filePath).Equals("SLDV.xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    GlobalHelper.AddDetailRunning(listBox, $"🕜Bắt đầu cập nhật dữ liệu: {Path.GetFileName(filePath)}");

                    // UpdateLinks: 0 opens the workbook without refreshing external links. The
                    // workbook is opened writable so it can be saved further down.
                    dynamic wb = excelApp.Workbooks.Open(filePath, UpdateLinks: 0, ReadOnly: false);
                    dynamic sheetTL = GlobalHelper.GetSheetSafe(wb, "TL");
                    dynamic sheetQDBD = GlobalHelper.GetSheetSafe(wb, "eCV-P");
                    dynamic sheetKCAD = GlobalHelper.GetSheetSafe(wb, "QDAD");
                    // hasTL gates every later step: the eCV-P and QDAD sheets are only written,
                    // and the workbook only saved, when a TL sheet exists.
                    bool hasTL = false;

                    try
                    {
                        if (sheetTL != null)
                        {
                            hasTL = true;
                            GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Write}Cập nhật số liệu địa chất: γw, Cc, Cr, Pc, modun biến dạng, φCU, C, φ, mô hình");
                            // Reading the ten-cell block C19:C28 in one call gives a 1-based
                            // object[,] of layer names. The `as` cast leaves it null if the read
                            // doesn't return an array, and the null-conditional index below then
                            // treats every row as empty.
                            var tenLopData = sheetTL.Range["C19", "C28"].Value2 as object[,];
                            object[][] sl = new object[10][];
                            for (int i = 0; i < 10; i++)
                            {
                                _token.ThrowIfCancellationRequested();
                                var rawValue = tenLopData?[i + 1, 1]; // i+1 vì Excel tính từ 1
                                // A number in a name cell is converted to its text form before the
                                // dictionary lookup, so it can still match a string key.
                                string tenLop = (rawValue ?? "").ToString().Trim();
                                if (!string.IsNullOrWhiteSpace(tenLop) && sldv.SoilDic.TryGetValue(tenLop, out var model))
                                {
                                    sl[i] = new object[]
                                    {
                                        model.Gamma,
                                        model.Cc,
                                        model.Cr,
                                        model.Pc,
                                        model.PhiCu,
                                        model.CohesionC,
                                        model.Phi,
                                        model.Model
                                    };
                                }
                                else
                                {
                                    // A blank or unknown layer name gets zeros for the numeric
                                    // values and an empty model name, so stale values in that row
                                    // are overwritten.
                                    sl[i] = new object[] { 0, 0, 0, 0, 0, 0, 0, "" };
                                }
                            }
                            // Gamma is split into its own one-column array because it goes to
                            // column F, away from the block written to I:P.
                            var phanLopTrongLuong = new object[10, 1];
                            for (int i = 0; i < 10; i++)
                            {
                                phanLopTrongLuong[i, 0] = sl[i][0];
                            }
                            var phanLopChiTieu = new object[10, 8];
                            for (int i = 0; i < 10; i++)
                            {
                                phanLopChiTieu[i, 0] = sl[i][1];
                                phanLopChiTieu[i, 1] = sl[i][2];
                                phanLopChiTieu[i, 2] = sl[i][3];
                                phanLopChiTieu[i, 3] = ToDouble(sl[i][5]) * 250;
                                phanLopChiTieu[i, 4] = sl[i][4];
                                phanLopChiTieu[i, 5] = sl[i][5];
                                phanLopChiTieu[i, 6] = sl[i][6];
                                phanLopChiTieu[i, 7] = sl[i][7];
                            }
                            sheetTL.Range["F19", "F28"].Value2 = phanLopTrongLuong;
                            sheetTL.Range["I19", "P28"].Value2 = phanLopChiTieu;

                            GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Trash}Xóa kết quả phân lớp địa chất cũ");
                            // Assigning one empty string to A36:B79 fills every cell of that range
                            // with it, clearing the whole block in one call.
                            sheetTL.Range["A36", "B79"].Value2 = string.Empty;
                        }
                        if (hasTL && sheetQDBD != null)
                        {
                            // The pressure levels come from whichever SoilDic entry First()
                            // returns, so every workbook gets that single entry's levels. First()
                            // throws if SoilDic is empty.
                            var pressures = sldv.SoilDic.Values.First().PressureLevels; 
                            if (pressures != null && pressures.Length == 9)//Nếu pressures không null và có đúng 9 phần tử thì:
                            {
                                for (int j = 0; j < 9; j++)
                                {
                                    _token.ThrowIfCancellationRequested();
                                    // The same nine levels go to row 3 and row 17, columns B to J,
                                    // as headers for the two tables below. A null or wrongly sized
                                    // array leaves both header rows untouched.
                                    sheetQDBD.Cells[3, 2 + j].Value2 = pressures[j];
                                }

                                for (int j = 0; j < 9; j++)
                                {
                                    _token.ThrowIfCancellationRequested();
                                    sheetQDBD.Cells[17, 2 + j].Value2 = pressures[j];
                                }
                            }
                            
                            GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Write}Cập nhật hệ số rỗng eo theo cấp áp lực");
                            // Layer names for the void-ratio table are read from A4:A13 of eCV-P.
                            // They are separate from the TL names, so the two sheets can list
                            // different layers.
                            var phanLopHSR = sheetQDBD.Range["A4", "A13"].Value2 as object[,];
                            var phanLopHSRVars = new object[10, 9];
                            for (int i = 0; i < 10; i++)
                            {
                                _token.ThrowIfCancellationRequested();
                                var rawValue = phanLopHSR?[i + 1, 1];
                                string tenLop = (rawValue ?? "").ToString().Trim();
                                if (!string.IsNullOrWhiteSpace(tenLop) && sldv.SoilDic.TryGetValue(tenLop, out var model))
                                {
                                    for (int j = 0; j < 9; j++)
                                    {
                                        _token.ThrowIfCancellationRequested();
                                        // Each of the nine VoidRatioE0 values lands under the
                                        // matching pressure column, so for a matched layer element
                                        // j goes to column B+j.
                                        phanLopHSRVars[i, j] = model.VoidRatioE0[j];
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < 9; j++)
                                    {
                                        _token.ThrowIfCancellationRequested();
                                        phanLopHSRVars[i, j] = "";
                                    }
                                }
                            }

                            sheetQDBD.Range["B4", "J13"].Value2 = phanLopHSRVars;

                            GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Write}Cập nhật hệ số cố kết Cv theo cấp áp lực");
                            var phanLopCv = sheetQDBD.Range["A18", "A27"].Value2 as object[,];
                            var phanLopCvVal = new object[10, 9];
                            for (int i = 0; i < 10; i++)
                            {
                                _token.ThrowIfCancellationRequested();
                                var rawValue = phanLopCv?[i + 1, 1];
                                string tenLop = (rawValue ?? "").ToString().Trim();
                                // Cv is used only when it has exactly nine values. A null or
                                // shorter array blanks the row, the same as an unknown layer.
                                if (!string.IsNullOrWhiteSpace(tenLop) && sldv.SoilDic.TryGetValue(tenLop, out var model)
                                    && model.Cv?.Length == 9)//Cv có thể bị null (? là nullable).
                                {
                                    for (int j = 0; j < 9; j++)
                                    {
                                        phanLopCvVal[i, j] = model.Cv[j];
                                    }
                                }
                                else
                                {
                                    for (int j = 0; j < 9; j++)
                                    {
                                        phanLopCvVal[i, j] = "";
                                    }
                                }
                            }

                            sheetQDBD.Range["B18", "J27"].Value2 = phanLopCvVal;
                        }

                        if (hasTL && sheetKCAD != null)
                        {
                            GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Write}Cập nhật các lớp kết cấu áo đường");
                            int startRow = 3;
                            int endRow = 14;
                            int rowCount = endRow - startRow + 1; // = 12
                            // Only as many KCADs as fit in rows 3 to 14 are written. With 15
                            // layers, layers 13 to 15 are dropped; with 5 layers, rows 8 to 14 are
                            // blanked.
                            int dataRows = Math.Min(sldv.KCADs?.Count ?? 0, rowCount);

                            var kcadArr = new object[rowCount, 3];

                            for (int i = 0; i < rowCount; i++)
                            {
                                _token.ThrowIfCancellationRequested();
                                if (i < dataRows)
                                {
                                    var kc = sldv.KCADs[i];
                                    kcadArr[i, 0] = kc.Name;
                                    kcadArr[i, 1] = kc.Thick;
                                    kcadArr[i, 2] = kc.Gama;
                                }
                                else
                                {
                                    kcadArr[i, 0] = kcadArr[i, 1] = kcadArr[i, 2] = "";
                                }
                            }
                            // The whole 12×3 array is written in one call, so leftover rows from
                            // an earlier run are cleared.
                            sheetKCAD.Range[$"A{startRow}", $"C{endRow}"].Value2 = kcadArr;
                        }

                        if (hasTL)
                        {
                            GlobalHelper.AddDetailRunning(listBox, "✔️Cập nhật xong: " + Path.GetFileName(filePath));
                        }
                        else
                        {
                            GlobalHelper.AddDetailRunning(listBox, "❌" + Path.GetFileName(filePath) + " không phải file tính toán xử lý nền - Bỏ qua!");
                        }
                        
                        GlobalHelper.AddDetailRunning(listBox, Constants.Icon.Space);
                        // A workbook without a TL sheet is never saved. The finally block's
                        // Close(false) then discards anything written to it, and it also discards
                        // changes made before an exception.
                        if (hasTL) wb.Save();
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation is rethrown without the error log, so it unwinds through
                        // every recursive call and stops the walk.
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // The failing file is logged, and rethrowing ends the walk, so later files
                        // and folders are not processed.
                        GlobalHelper.AddDetailRunning(listBox, "❌Đã xảy ra lỗi " + Path.GetFileName(filePath));
                        throw ex;
                    }
                    finally
                    {
                        // Close runs after the try whatever its outcome, so the shared Excel
                        // instance keeps no open workbooks. The sheet COM references are released
                        // afterwards.
                        if (wb != null)
                        {
                            wb.Close(false);
                        }
                        GlobalHelper.ReleaseCom(sheetTL);
                        GlobalHelper.ReleaseCom(sheetQDBD);
                        GlobalHelper.ReleaseCom(sheetKCAD);
                    }
                }
            }

            // Đệ quy vào thư mục con
            foreach (var subFolder in Directory.GetDirectories(folderPath))
            {
                // The token is checked between subfolders so cancellation takes effect even in
                // folders that contain no matching files.
                _token.ThrowIfCancellationRequested();
                CapNhatLopDat_DeQuy(subFolder, sldv, excelApp, listBox, _token);
            }
        }
    }
}
