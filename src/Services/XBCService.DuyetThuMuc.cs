/*
 * Walks a folder tree depth-first, opens each Excel workbook read-only through the passed Excel
 * COM application, and copies fixed cells from the sheets TL, SD, PHD, TD and CDM into a 32-slot
 * array. The array is written as one row of summaryWs, but only when the workbook has a TL sheet.
 * lastRow is passed by ref, so recursive calls for subfolders keep appending below the rows
 * already written. The cancellation token is checked between steps, and COM objects are released
 * in a finally block so a cancelled or failed read still closes the workbook.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ZALRERIA.Services
{
    public partial class XBCService
    {
        private void DuyetThuMuc_DeQuy(string folderPath, dynamic summaryWs, ref int lastRow, dynamic excelApp, ListBox listBox, System.Threading.CancellationToken _token)
        {
            // Files of this folder are handled before any subfolder, so each folder's rows come
            // before those of its subfolders.
            foreach (var file in Directory.GetFiles(folderPath))
            {
                // Throws OperationCanceledException, which leaves the whole recursion; the finally
                // block below still closes any open workbook.
                _token.ThrowIfCancellationRequested();
                // The comparison is case-sensitive, so a name ending in ".XLSX" is not picked up.
                if (file.EndsWith(".xlsx") || file.EndsWith(".xls") || file.EndsWith(".xlsm"))
                {
                    // Names starting with "~$" are the owner files Excel creates beside an open
                    // workbook, not real workbooks.
                    if (Path.GetFileName(file).StartsWith("~$")) continue;
                    GlobalHelper.AddDetailRunning(listBox, "🕜Bắt đầu tổng hợp: " + Path.GetFileName(file));
                    dynamic wb = null;
                    dynamic ws = null;
                    try
                    {
                        // UpdateLinks: 0 opens the workbook without refreshing external links.
                        wb = excelApp.Workbooks.Open(file, ReadOnly: true, UpdateLinks: 0);
                        // Slot i goes to column i + 1 of the summary row; slots whose sheet is
                        // missing or hidden stay null and write empty cells.
                        object[] values = new object[32];
                        double ft = 0;
                        // The code treats a null result as a missing sheet.
                        ws = GlobalHelper.GetSheetSafe(wb, "TL");
                        // Only the TL sheet decides whether this workbook yields a summary row.
                        bool found = false;
                        if (ws != null)
                        {
                            found = true;
                            GlobalHelper.AddDetailRunning(listBox, "       🖋 Tổng hợp kết quả tính lún");

                            values[0] = ws.Range["C3"].Value;
                            // ft stays 0 when TL is absent, and it is reused below as the offset
                            // for the SD value.
                            ft = GlobalHelper.ConvertToDouble(ws.Range["G9"].Value);
                            values[1] = ft;
                            values[2] = GlobalHelper.ConvertToDouble(ws.Range["G8"].Value);
                            values[3] = GlobalHelper.ConvertToDouble(ws.Range["N80"].Value);
                            values[4] = ws.Range["R7"].Value;
                            values[5] = ws.Range["R8"].Value;
                            values[6] = ws.Range["R9"].Value;
                            values[7] = ws.Range["R10"].Value;
                        }
                        _token.ThrowIfCancellationRequested();
                        // The previous sheet is released before ws is reused; the finally block
                        // only releases whatever ws holds last.
                        GlobalHelper.ReleaseCom(ws);
                        ws = GlobalHelper.GetSheetSafe(wb, "SD");

                        // -1 is Excel's visible state, so hidden SD, PHD, TD and CDM sheets are
                        // skipped, unlike TL, which is read even when hidden.
                        if (ws != null && ws.Visible == -1)
                        {
                            GlobalHelper.AddDetailRunning(listBox, "       🖋 Tổng hợp kết quả xử lý giếng cát/ bấc thấm");

                            double f9 = GlobalHelper.ConvertToDouble(ws.Range["F9"].Value);
                            double f10 = GlobalHelper.ConvertToDouble(ws.Range["F10"].Value);
                            // For example, F11 = 5 and ft = 1.125 give 3.875, which rounds away
                            // from zero to 3.88.
                            double f11 = Math.Round(GlobalHelper.ConvertToDouble(ws.Range["F11"].Value) - ft, 2, MidpointRounding.AwayFromZero);
                            // The "FG+" text goes into slot 12, 14 or 16 depending on which of F9
                            // and F10 are nonzero; when F9 is 0 but F10 is not, none of the
                            // branches runs and all three slots stay null.
                            if (f9 == 0 && f10 == 0)
                            {
                                values[12] = $"FG+ {f11}";
                                values[14] = 0;
                                values[16] = 0;
                            }
                            else if (f9 != 0 && f10 == 0)
                            {
                                values[12] = GlobalHelper.ConvertToDouble(ws.Range["F8"].Value);
                                values[14] = $"FG+ {f11}";
                                values[16] = 0;
                            }
                            else if (f9 != 0 && f10 != 0)
                            {
                                values[12] = GlobalHelper.ConvertToDouble(ws.Range["F8"].Value);
                                values[14] = GlobalHelper.ConvertToDouble(ws.Range["F9"].Value);
                                values[16] = $"FG+ {f11}";
                            }

                            values[8] = ws.Range["B16"].Value;
                            values[9] = ws.Range["D20"].Value;
                            values[10] = ws.Range["D21"].Value;
                            values[11] = ws.Range["D23"].Value;
                            values[13] = ws.Range["F12"].Value;
                            values[15] = ws.Range["F13"].Value;
                            values[17] = ws.Range["F14"].Value;
                            values[18] = GlobalHelper.ConvertToDouble(ws.Range["D9"].Value);
                            values[19] = GlobalHelper.ConvertToDouble(ws.Range["D10"].Value);
                            values[20] = GlobalHelper.ConvertToDouble(ws.Range["D11"].Value);
                            values[21] = GlobalHelper.ConvertToDouble(ws.Range["D12"].Value);
                        }
                        _token.ThrowIfCancellationRequested();
                        GlobalHelper.ReleaseCom(ws);
                        ws = GlobalHelper.GetSheetSafe(wb, "PHD");
                        if (ws != null && ws.Visible == -1)
                        {
                            GlobalHelper.AddDetailRunning(listBox, "       🖋 Tổng hợp kết quả bấc thấm ngang");
                            values[22] = ws.Range["C5"].Value;
                            values[23] = ws.Range["C21"].Value;
                        }
                        _token.ThrowIfCancellationRequested();
                        GlobalHelper.ReleaseCom(ws);
                        ws = GlobalHelper.GetSheetSafe(wb, "TD");
                        if (ws != null && ws.Visible == -1)
                        {
                            GlobalHelper.AddDetailRunning(listBox, "       🖋 Tổng hợp kết quả xử lý đào thay đất");
                            values[24] = ws.Range["E18"].Value;
                            values[25] = ws.Range["E19"].Value;
                            values[26] = GlobalHelper.ConvertToDouble(ws.Range["I68"].Value);
                        }
                        _token.ThrowIfCancellationRequested();
                        GlobalHelper.ReleaseCom(ws);
                        ws = GlobalHelper.GetSheetSafe(wb, "CDM");
                        if (ws != null && ws.Visible == -1)
                        {
                            GlobalHelper.AddDetailRunning(listBox, "       🖋 Tổng hợp kết quả xử lý bằng cọc đất gia cố xi măng");
                            values[27] = ws.Range["E19"].Value;
                            values[28] = ws.Range["E20"].Value;
                            values[29] = ws.Range["E21"].Value;
                            values[30] = ws.Range["E22"].Value;
                            values[31] = GlobalHelper.ConvertToDouble(ws.Range["I102"].Value);
                        }
                        // A workbook with SD or other sheets but no TL sheet is reported as
                        // skipped and writes nothing.
                        if (found)
                        {
                            for (int i = 0; i < values.Length; i++)
                            {
                                _token.ThrowIfCancellationRequested();
                                // Excel cell indices are 1-based, hence i + 1.
                                summaryWs.Cells[lastRow, i + 1].Value = values[i];
                            }
                            // Advancing the shared row here means the next workbook, in this
                            // folder or a subfolder, writes on the following row.
                            lastRow++;
                            GlobalHelper.AddDetailRunning(listBox, "✔️Tổng hợp xong: " + Path.GetFileName(file));
                        }
                        else
                        {
                            GlobalHelper.AddDetailRunning(listBox, "❌" + Path.GetFileName(file) + " không phải file tính xử lý đất yếu - Bỏ qua!");
                        }
                        GlobalHelper.AddDetailRunning(listBox, Constants.Icon.Space);
                    }
                    finally
                    {
                        // Release resources
                        if (wb != null) wb.Close(false);
                        GlobalHelper.ReleaseCom(ws);
                        // The workbook reference is released after the sheet taken from it.
                        GlobalHelper.ReleaseCom(wb);
                    }
                }
            }

            foreach (var subFolder in Directory.GetDirectories(folderPath))
            {
                // The same summaryWs and lastRow are passed down, so all folders write into one
                // continuous block of rows.
                DuyetThuMuc_DeQuy(subFolder, summaryWs, ref lastRow, excelApp, listBox, _token);
            }
        }
    }
}
