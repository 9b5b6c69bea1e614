/*
 * Runs three folder-based jobs (report export, survey data fill, section model output). Each hands
 * the chosen folder, its own list box and the shared cancellation token to a service on a
 * thread-pool task. Every job handler follows the same order: renew the token source if it was
 * cancelled, ask for a folder, disable its button, call GlobalHelper.CloseExcelFilesInFolder on
 * the folder, then await the service. A disabled job button doubles as the "run in progress" flag
 * that the close button and FormClosing check before letting the application exit. Stop cancels
 * the shared token, and two other buttons open the guide page and download a template.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MaterialSkin.Controls;
using ZALRERIA.Helpers;
using ZALRERIA.Services;

namespace ZALRERIA.Forms
{
    public partial class FrmMain : MaterialForm
    {
        /// <summary>
        /// One token source is shared by the export, fill and section-model runs. A start replaces
        /// it only once it has been cancelled, so runs started side by side share it and Stop
        /// cancels them all.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Each service is created once per form and reused by every run of its button. Each call
        /// receives the folder, the list box to log into and the token.
        /// </summary>
        private readonly XBCService _xbcService;
        private readonly SLDVService _sldvService;
        private readonly VeMatCatService _veMatCatService;
        /// <summary>
        /// Read only in FrmMain_Load, so it must be set before the form is first shown. A null
        /// value leaves the label with just its prefix.
        /// </summary>
        public string ExpiredDate { get; set; }
        public FrmMain()
        {
            _xbcService = new XBCService();
            _sldvService = new SLDVService();
            _veMatCatService = new VeMatCatService();
            // The theme is applied after InitializeComponent so the form's controls already exist
            // when it runs.
            InitializeComponent();
            // Áp dụng chủ đề
            UIHelper.ApplyTheme(this);
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Only the export and fill logs are recoloured here; the section model log keeps its
            // designer colour.
            lsbSLDV.ForeColor = Color.FromArgb(224, 123, 83);
            lsbXBC.ForeColor = Color.FromArgb(224, 123, 83);
            txtExpiredDate.Text = "Ngày hết hạn: " + ExpiredDate;
        }

        private async void btnExport_Click(object sender, EventArgs e)
        {
            // Renewed before the dialog, so a source left cancelled by an earlier Stop is swapped
            // out even if the user then cancels the dialog.
            RenewCancelledTokenSource();
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                // Unlike the other two jobs, the dialog sits inside try. The finally block
                // therefore also clears the log and re-enables the button when no folder is
                // chosen.
                try
                {
                    folderDialog.Description = "Chọn thư mục chứa các file Excel";
                    if (folderDialog.ShowDialog() == DialogResult.OK)
                    {
                        string folderPath = folderDialog.SelectedPath;
                        btnExport.Enabled = false;
                        // Called on the UI thread before any background work starts.
                        GlobalHelper.CloseExcelFilesInFolder(folderPath);
                        lsbXBC.Items.Add($"[{DateTime.Now:HH:mm:ss}] Bắt đầu tổng hợp các phân đoạn...");
                        // The service runs on a thread-pool thread and gets the list box itself
                        // for progress lines. The await resumes on the UI thread, so the message
                        // boxes and finally block touch controls from that thread.
                        await Task.Run(() => {
                            _xbcService.TongHopTuChonThuMuc_DeQuy(folderPath, lsbXBC, _cts.Token);
                        });
                        MessageBox.Show("Đã tổng hợp xong các phân đoạn!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Bạn chưa chọn thư mục!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Reached when the service lets an OperationCanceledException out after Stop.
                    // Any other exception is reduced to a generic message without its detail.
                    MessageBox.Show("Quá trình tổng hợp đã dừng lại!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception)
                {
                    MessageBox.Show("Đã xảy ra lỗi!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                finally
                {
                    // The log is cleared on every outcome, including success once the message box
                    // is closed.
                    lsbXBC.Items.Clear();
                    btnExport.Enabled = true;
                }
            }
        }

        private async void btnDienSLDV_Click(object sender, EventArgs e)
        {
            RenewCancelledTokenSource();
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog { Description = "Chọn thư mục chứa SLDV.xlsx" })
            {
                // Returns before try, so the button is never disabled and nothing needs restoring.
                if (folderDialog.ShowDialog() != DialogResult.OK)
                {
                    MessageBox.Show("Bạn chưa chọn thư mục!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                btnDienSLDV.Enabled = false;
                string folderPath = folderDialog.SelectedPath;
                try
                {
                    GlobalHelper.CloseExcelFilesInFolder(folderPath);
                    await Task.Run(() => {
                        _sldvService.FillSLDV(folderPath, lsbSLDV, _cts.Token);
                    });
                    // The completion line is added and scrolled into view before the blocking
                    // message box. For example, 12 log lines become 13, so TopIndex becomes 12.
                    lsbSLDV.Items.Add("✔️Hoàn thành!");
                    // auto-scroll
                    lsbSLDV.TopIndex = lsbSLDV.Items.Count - 1;
                    MessageBox.Show("Đã điền xong số liệu địa chất vào bảng tính!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Cleared here and again in finally; the second clear is what empties the log
                    // on the cancel and error paths.
                    lsbSLDV.Items.Clear();
                }
                catch (OperationCanceledException)
                {
                    MessageBox.Show("Quá trình tổng hợp đã dừng lại!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Lỗi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    btnDienSLDV.Enabled = true;
                    lsbSLDV.Items.Clear();
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // A disabled job button means its handler has not reached finally yet, so exit is
            // refused while any of the three jobs is running.
            if (btnDienSLDV.Enabled == false || btnExport.Enabled == false || btnVeMatCat.Enabled == false)
            {
                MessageBox.Show("Bạn phải dừng tiến trình trước khi đóng", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Application.Exit raises FormClosing with CloseReason.ApplicationExitCall, which
            // passes the same check and skips the second Exit call.
            Application.Exit();
        }

        private void btnGuide_Click(object sender, EventArgs e)
        {
            Guide();
        }

        private async void btnDownLoad_ClickAsync(object sender, EventArgs e)
        {
            string url = "http://soil-tools.example/SLDV.xlsx";
            // The default save name is the last segment of the URL path.
            string fileName = Path.GetFileName(new Uri(url).LocalPath);

            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Title = "Chọn nơi lưu file";
                sfd.FileName = fileName;

                // Cancelling the dialog returns before the button is disabled.
                if (sfd.ShowDialog() != DialogResult.OK)
                    return;

                // Vô hiệu hóa nút trong khi tải
                btnDownLoad.Enabled = false;
                try
                {
                    // Tải về
                    using (HttpClient http = new HttpClient())
                    {
                        // The whole body is buffered in memory, then written in one call that
                        // replaces any existing file at the chosen path. A non-success HTTP status
                        // makes GetByteArrayAsync throw, so nothing is written.
                        byte[] data = await http.GetByteArrayAsync(url);
                        File.WriteAllBytes(sfd.FileName, data);
                    }

                    MessageBox.Show("Tải thành công!", "Thông báo",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Lỗi tải file: " + ex.Message, "Lỗi",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    btnDownLoad.Enabled = true;
                }
            }
        }

        private void btnStopXBC_Click(object sender, EventArgs e)
        {
            // _cts is null only until the first job button is clicked.
            if (_cts == null)
            {
                MessageBox.Show("Không có nghiệp vụ nào đang chạy", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // If no job is running, the source just stays cancelled until the next start replaces
            // it in RenewCancelledTokenSource.
            _cts.Cancel();
        }

        private void btnXBCGuide_Click(object sender, EventArgs e)
        {
            Guide();
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same running check as the close button; setting e.Cancel keeps the window open.
            if (btnDienSLDV.Enabled == false || btnExport.Enabled == false || btnVeMatCat.Enabled == false)
            {
                MessageBox.Show("Bạn phải dừng tiến trình trước khi đóng", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
                return;
            }
            // Mono raises FormClosing again from Application.Exit; calling it once more would recurse.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }

        // Dispose a cancelled source before replacing it. One that was never cancelled stays
        // here for the next start.
        private void RenewCancelledTokenSource()
        {
            // Example: after Stop, IsCancellationRequested is true, so the old source is disposed
            // and a new one made. A second start while the first still runs finds the source
            // uncancelled and reuses it.
            if (_cts == null || _cts.IsCancellationRequested)
            {
                _cts?.Dispose();
                _cts = new CancellationTokenSource();
            }
        }

        private void Guide()
        {
            string url = "https://soil-tools.example/phan-mem-xu-ly-dat-yeu-v2-2025-36.html";
            try
            {
                // UseShellExecute lets the operating system open the URL with its default handler
                // rather than treating it as an executable path.
                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show("Không thể mở link: " + ex.Message);
            }
        }

        private async void btnVeMatCat_Click(object sender, EventArgs e)
        {
            // Same sequence as the fill handler, using the section model service and its own log.
            RenewCancelledTokenSource();
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog { Description = "Chọn thư mục chứa các file tính toán" })
            {
                if (folderDialog.ShowDialog() != DialogResult.OK)
                {
                    MessageBox.Show("Bạn chưa chọn thư mục!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                btnVeMatCat.Enabled = false;
                string folderPath = folderDialog.SelectedPath;
                try
                {
                    GlobalHelper.CloseExcelFilesInFolder(folderPath);
                    await Task.Run(() => {
                        _veMatCatService.XuatPointsCsv(folderPath, lsbVeMatCat, _cts.Token);
                    });
                    // The completion line is scrolled into view before the blocking message box,
                    // then the log is cleared here and again in finally.
                    lsbVeMatCat.Items.Add("✔️Hoàn thành!");
                    // auto-scroll
                    lsbVeMatCat.TopIndex = lsbVeMatCat.Items.Count - 1;
                    MessageBox.Show("Đã vẽ xong các mặt cắt kiểm toán!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    lsbVeMatCat.Items.Clear();
                }
                catch (OperationCanceledException)
                {
                    MessageBox.Show("Quá trình vẽ mặt cắt đã dừng lại!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Lỗi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    btnVeMatCat.Enabled = true;
                    lsbVeMatCat.Items.Clear();
                }
            }
        }
    }
}
