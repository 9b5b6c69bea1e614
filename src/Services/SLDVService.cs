/*
 * Loads the SLDV data under a folder into one tree, then updates it recursively through a single
 * hidden Excel instance, logging to the list box and quitting Excel even if the update fails.
 */
using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Threading;
using ZALRERIA.Models;

namespace ZALRERIA.Services
{
    public partial class SLDVService
    {
        public void FillSLDV(string folderPath, ListBox listBox, CancellationToken _token)
        {
            //Thu thập dữ liệu từ file excel SLDV vào 1 class
            SLDVModel loDatTree = ReadSLDVDynamic(folderPath, listBox, _token);

            GlobalHelper.AddDetailRunning(listBox, Constants.Icon.Space);
            GlobalHelper.AddDetailRunning(listBox, "🕜Bắt đầu cập nhật dữ liệu cho các phân đoạn");
            GlobalHelper.AddDetailRunning(listBox, Constants.Icon.Space);
            // Late-bound COM instance, shared by every recursive update call.
            dynamic app = Interaction.CreateObject("Excel.Application");
            app.Visible = false;
            // Hidden and silent so dialogs cannot stall the run.
            app.DisplayAlerts = false;

            try
            {
                CapNhatLopDat_DeQuy(folderPath, loDatTree, app, listBox, _token);
            }
            finally
            {
                // Quit errors are swallowed so cleanup still completes.
                try { app?.Quit(); } catch { }

                app = null;
                // Lets released COM wrappers finalize so Excel can exit.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }
}
