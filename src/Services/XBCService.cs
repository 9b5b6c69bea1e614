using Microsoft.VisualBasic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ZALRERIA.Services
{
    public partial class XBCService
    {
        // Hàm tổng hợp tự chọn thư mục đệ quy ==============================================================================================================================
        public void TongHopTuChonThuMuc_DeQuy(string folderPath, ListBox listBox, CancellationToken _token)
        {
            _token.ThrowIfCancellationRequested();
            // Tạo Excel
            dynamic excelApp = Interaction.CreateObject("Excel.Application");
            excelApp.DisplayAlerts = false;

            // Tạo Workbook và Worksheet
            dynamic workbook = excelApp.Workbooks.Add();
            dynamic worksheet = workbook.Sheets[1];
            worksheet.Name = "TongHop";

            // Header
            string[] headers = Constants.XBCHeader;
            for (int i = 0; i < headers.Length; i++)
            {
                _token.ThrowIfCancellationRequested();
                worksheet.Cells[1, i + 1].Value = headers[i];
            }

            // Duyệt thuận kết quả: đệ quy sẽ ghi dữ liệu dòng từ 2 trở đi
            int lastRow = 2; // bắt đầu từ dòng 2

            DuyetThuMuc_DeQuy(folderPath, worksheet, ref lastRow, excelApp, listBox, _token);


            // định dạng dữ liệu sẽ tổng hợp thành bảng biểu
            dynamic rangeHeaders = worksheet.Range[worksheet.Cells[1, 1], worksheet.Cells[1, headers.Length]];
            rangeHeaders.Font.Bold = true;
            rangeHeaders.Interior.Color = ColorTranslator.ToOle(Color.LightYellow);
            rangeHeaders.HorizontalAlignment = -4108;

            dynamic tableRange = worksheet.Range[worksheet.Cells[1, 1], worksheet.Cells[lastRow - 1, headers.Length]];
            dynamic borders = tableRange.Borders;
            borders.LineStyle = 1;
            borders.Weight = 2;

            // Thiết lập Font Arial cho toàn bộ dữ liệu
            tableRange.Font.Name = "Arial";
            tableRange.Font.Size = 10;
            tableRange.HorizontalAlignment = -4108;
            worksheet.Columns.AutoFit();

            // Thiết lập màu xen kẽ cho hàng
            for (int row = 2; row < lastRow; row++)
            {
                _token.ThrowIfCancellationRequested();
                if (row % 2 == 0)
                {
                    dynamic rowRange = worksheet.Range[worksheet.Cells[row, 1], worksheet.Cells[row, headers.Length]];
                    rowRange.Interior.Color = ColorTranslator.ToOle(Color.FromArgb(242, 242, 242));
                }
            }

            // Hiển thị Excel
            excelApp.Visible = true;

        }
    }
}
