/*
 * Reads SLDV.xlsx from a chosen folder through late-bound Excel automation and returns an
 * SLDVModel that holds soil layers keyed by name and a list of pavement layers. The SLDC sheet
 * supplies one shared row of nine pressure levels and up to 50 soil-layer rows. The KCAD sheet
 * supplies up to 12 pavement rows. Either sheet may be absent, which leaves its collection empty.
 * Every loop checks the cancellation token, and the finally block tries to close the workbook and
 * quit Excel whether the method returns, is cancelled or throws.
 */
using System;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZALRERIA.Models;
using static ZALRERIA.Services.VeMatCatService;

namespace ZALRERIA.Services
{
    public partial class SLDVService
    {
        /// <summary>
        /// Progress text is passed with listBox to GlobalHelper.AddDetailRunning. Cancellation
        /// surfaces as OperationCanceledException from ThrowIfCancellationRequested.
        /// </summary>
        public SLDVModel ReadSLDVDynamic(string folderPath, ListBox listBox, System.Threading.CancellationToken _token)
        {
            GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Start} Tìm file SLDV.xlsx để đọc số liệu đầu vào...");
            SLDVModel model = new SLDVModel();
            string filePath = Path.Combine(folderPath, "SLDV.xlsx");

            // The existence check runs before Excel is started, so a missing file throws with
            // nothing to clean up.
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("Không tìm thấy 'SLDV.xlsx' trong thư mục đã chọn.");
            }
            GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Done}Đã tìm thấy file SLDV.xlsx!");
            dynamic excelApp = null;
            dynamic workbook = null;
            dynamic worksheetSLDC = null;
            dynamic worksheetKCAD = null;
            List<KCAD> KCADs = new List<KCAD>();
            List<SoilLayer> SoilList = new List<SoilLayer>();
            try
            {
                excelApp = Interaction.CreateObject("Excel.Application");
                excelApp.Visible = false;
                // The instance is hidden and alerts are off so that no dialog blocks the
                // automation.
                excelApp.DisplayAlerts = false;

                // The file opens read-only with UpdateLinks 0, so external links are not refreshed
                // and the file is not modified.
                workbook = excelApp.Workbooks.Open(filePath, ReadOnly: true, UpdateLinks: 0);
                GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Read} Đọc số liệu địa chất đầu vào...");
                try
                {
                    // Looking up a missing sheet throws through COM, and the catch turns that into
                    // null. The soil section is then skipped and SoilDic ends up empty.
                    worksheetSLDC = excelApp.Worksheets["SLDC"];
                }
                catch
                {
                    worksheetSLDC = null;
                }
                if (worksheetSLDC != null)
                {
                    // Đặt các giá trị vào thuộc tính của object Soil
                    double?[] PressureLevels = new double?[9];
                    // Pressure levels come from row 2, columns 10 to 18. Each layer later gets its
                    // own copy through ToArray, so changing one layer's array does not affect the
                    // others.
                    for (int i = 0; i < 9; i++)
                    {
                        _token.ThrowIfCancellationRequested();
                        PressureLevels[i] = ToDouble(worksheetSLDC.Cells[2, 10 + i]?.Value2);
                    }
                    // Rows 4 to 53 leave room for 50 layers. Rows with a blank name in column 1
                    // are skipped, so gaps between layers are allowed.
                    for (int row = 4; row <= 53; row++)
                    {
                        _token.ThrowIfCancellationRequested();
                        object L = worksheetSLDC.Cells[row, 1]?.Value2;
                        string tenlop = (L == null) ? null : L.ToString().Trim();

                        // Đọc và bỏ qua các dòng không có số liệu lớp
                        if (string.IsNullOrWhiteSpace(tenlop))
                        {
                            continue;
                        }

                        SoilLayer soilLayer = new SoilLayer()
                        {
                            Layer = tenlop,
                            Gamma = ToDouble(worksheetSLDC.Cells[row, 2]?.Value2),
                            PhiCu = ToDouble(worksheetSLDC.Cells[row, 3]?.Value2),
                            CohesionC = ToDouble(worksheetSLDC.Cells[row, 4]?.Value2),
                            Phi = ToDouble(worksheetSLDC.Cells[row, 5]?.Value2),
                            Model = ((L = worksheetSLDC.Cells[row, 6]?.Value2) == null) ? null : L.ToString().Trim(),
                            Cc = ToDouble(worksheetSLDC.Cells[row, 7]?.Value2),
                            Cr = ToDouble(worksheetSLDC.Cells[row, 8]?.Value2),
                            Pc = ToDouble(worksheetSLDC.Cells[row, 9]?.Value2),
                            PressureLevels = PressureLevels.ToArray(),
                            VoidRatioE0 = new double?[9],
                            Cv = new double?[9]
                        };
                        for (int k = 0; k < 9; k++)
                        {
                            _token.ThrowIfCancellationRequested();
                            // Void ratios sit in columns 10 to 18, the same columns as the
                            // pressure levels on row 2, so index k pairs VoidRatioE0[k] with
                            // PressureLevels[k].
                            soilLayer.VoidRatioE0[k] = ToDouble(worksheetSLDC.Cells[row, 10 + k]?.Value2);
                        }
                        for (int k = 0; k < 9; k++)
                        {
                            _token.ThrowIfCancellationRequested();
                            // Cv values follow in columns 19 to 27 and are also indexed 0 to 8.
                            soilLayer.Cv[k] = ToDouble(worksheetSLDC.Cells[row, 19 + k]?.Value2);
                        }
                        // Names are compared exactly and case-sensitively after trimming. Catching
                        // a repeat here reports the layer name instead of letting ToDictionary
                        // fail later.
                        if (SoilList.Any(s => s.Layer == soilLayer.Layer))
                        {
                            throw new Exception("Số liệu đầu vào có 2 lớp đất đều có tên là " + soilLayer.Layer);
                        }
                        SoilList.Add(soilLayer);
                    }
                    GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Read} Đọc số liệu các lớp kết cấu áo đường...");
                }
                // --- Đọc sheet "KCAD" ---
                try
                {
                    worksheetKCAD = excelApp.Worksheets["KCAD"];
                }
                catch
                {
                    worksheetKCAD = null;
                }
                if (worksheetKCAD != null)
                {
                    // Đọc các lớp kết cấu áo đường KCAD
                    // Giả sử các lớp từ hàng 2 đến 13
                    for (int row = 2; row <= 13; row++) // 12 lớp
                    {
                        _token.ThrowIfCancellationRequested();
                        object rawName = worksheetKCAD.Cells[row, 1]?.Value2;
                        string name = (rawName == null) ? null : rawName.ToString().Trim();

                        // Nếu không có tên, tên rỗng hoặc bằng "0", bỏ qua dòng này
                        if (string.IsNullOrWhiteSpace(name) || name == "0")
                        {
                            continue;
                        }

                        KCADs.Add(new KCAD
                        {
                            Name = name,
                            Thick = ToDouble(worksheetKCAD.Cells[row, 2]?.Value2),
                            Gama = ToDouble(worksheetKCAD.Cells[row, 3]?.Value2)
                        });
                    }
                }

                // Lưu vào model
                model.SoilDic = SoilList.ToDictionary(s => s.Layer);
                model.KCADs = KCADs;
                GlobalHelper.AddDetailRunning(listBox, $"{Constants.Icon.Done} Đọc xong số liệu đầu vào");
                return model;
            }
            finally
            {
                // Each cleanup step has its own empty catch, so a failing Close does not stop Quit
                // from running.
                try
                {
                    if (workbook != null)
                    {
                        // Close(false) discards any changes without prompting.
                        workbook.Close(false);
                    }

                }
                catch
                {
                }

                try
                {
                    if (excelApp != null)
                    {
                        excelApp.Quit();
                    }
                }
                catch
                {
                }

                worksheetSLDC = null;
                workbook = null;
                excelApp = null;

                // After the references are dropped, collecting and waiting for finalizers releases
                // the COM wrappers so the hidden Excel process can exit.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }
}
