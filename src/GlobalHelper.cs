using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ZALRERIA
{
    /// <summary>
    /// Shared static helpers for reading Excel values through late-bound COM, releasing COM objects
    /// and logging to a ListBox.
    /// </summary>
    public static class GlobalHelper
    {
        /// <summary>
        /// Null, blank or unparsable input all yield 0; otherwise the value is rounded to two
        /// decimals with midpoints away from zero, so "0.125" becomes 0.13.
        /// </summary>
        public static double ConvertToDouble(dynamic input)
        {
            string valueStr = input != null ? input.ToString() : string.Empty;
            if (string.IsNullOrWhiteSpace(valueStr)) return 0;

            if (double.TryParse(valueStr, out double res))
                return Math.Round(res, 2, MidpointRounding.AwayFromZero);

            return 0;
        }

        /// <summary>
        /// Walks every sheet and returns the first whose name equals sheetName exactly, or null
        /// when none matches.
        /// </summary>
        public static dynamic GetSheetSafe(dynamic wb, string sheetName)
        {
            foreach (dynamic s in wb.Sheets)
            {
                if (s.Name == sheetName)
                    return s;
            }
            return null;
        }
        /// <summary>
        /// Invoke runs the update on the ListBox's UI thread, so worker threads can log through it.
        /// </summary>
        public static void AddDetailRunning(this ListBox listBox, string message)
        {
            listBox.Invoke(new Action(() => {
                listBox.Items.Add(message);
                // Scrolls so the newest message stays visible.
                listBox.TopIndex = listBox.Items.Count - 1;
            }));
        }

        public static void ReleaseCom(dynamic comObj)
        {
            // Null and non-COM objects are ignored, and release errors are swallowed.
            if (comObj != null && Marshal.IsComObject(comObj))
            {
                try
                {
                    Marshal.FinalReleaseComObject(comObj);
                }
                catch { }
            }
        }

        public static void CloseExcelFilesInFolder(string folderPath)
        {
            try
            {
                // Kết nối với file Excel đang mở 
                dynamic excelObj = null;
                try
                {
                    excelObj = Marshal.GetActiveObject("Excel.Application");
                }
                catch
                {
                    // No running Excel instance means there is nothing to close.
                    return;
                }

                // Nếu không có Excel nào đang mở
                if (excelObj == null)
                {
                    return;
                }

                // Đóng các file Excel
                string filePath = "";
                // Walks backwards from the last 1-based index because closing a workbook removes
                // it from the collection.
                for (int i = (int)excelObj.Workbooks.Count; i >= 1; i--)
                {
                    var wb = excelObj.Workbooks[i];
                    filePath = "";

                    try { filePath = wb.FullName; } catch { }

                    if (!string.IsNullOrEmpty(filePath) &&
                        filePath.StartsWith(folderPath, StringComparison.OrdinalIgnoreCase))
                    {
                        // Passing true saves changes before closing.
                        wb.Close(true);
                    }
                }
                // Excel is quit only when no other workbooks remain open.
                if (excelObj.Workbooks.Count == 0)
                    excelObj.Quit();

                Marshal.ReleaseComObject(excelObj);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Lỗi khi đóng Excel: " + ex.Message);
            }
        }
    }
}
