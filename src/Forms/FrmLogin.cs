using System;
using System.Windows.Forms;
using MaterialSkin.Controls;
using ZALRERIA.Helpers;
using ZALRERIA.Models;
using ZALRERIA.Services;

namespace ZALRERIA.Forms
{
    public partial class FrmLogin : MaterialForm
    {
        private readonly XBCService _xbcService;
        public FrmLogin()
        {
            _xbcService = new XBCService();
            InitializeComponent();
            // Áp dụng chủ đề
            UIHelper.ApplyTheme(this);
        }

        private async void btnLogin_Click(object sender, EventArgs e)
        {
            // Vô hiệu hóa nút trong khi chờ máy chủ trả lời
            btnLogin.Enabled = false;
            try
            {
                AppResponseResult result = await _xbcService.LoginAsync(new LoginViewModel
                {
                    Email = txtEmail.Text,
                    Password = txtPassword.Text,
                    FingerPrint = DeviceHelper.GetFingerPrint(),
                    Version = 2
                });
                if (result.StatusCode == 200)
                {
                    Hide();
                    new FrmMain { ExpiredDate = result.ExpiredDate }.Show();
                }
                else
                {
                    MessageBox.Show(result.Message, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Lỗi đăng nhập: " + ex.Message, "Lỗi",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnLogin.Enabled = true;
            }
        }
    }
}
