using System.Threading.Tasks;
using Xunit;
using ZALRERIA.Models;
using ZALRERIA.Services;

namespace ZALRERIA.Tests
{
    public class LoginTests
    {
        // Sent through the stand-in server (http_proxy/https_proxy of the test command), as the
        // start command sends it: the licence server refuses.
        [Fact]
        public async Task Sign_in_reads_the_licence_server_refusal()
        {
            AppResponseResult result = await new XBCService().LoginAsync(new LoginViewModel
            {
                Email = "kysu@example.vn",
                Password = "matkhau",
                FingerPrint = DeviceHelper.GetFingerPrint(),
                Version = 2
            });

            Assert.NotEqual(200, result.StatusCode);
            Assert.Equal("Tài khoản chưa được cấp bản quyền sử dụng phần mềm.", result.Message);
        }
    }
}
