using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ZALRERIA.Models;

namespace ZALRERIA.Services
{
    public partial class XBCService
    {
        public XBCService() { }

        // Gửi thông tin đăng nhập tới máy chủ bản quyền và đọc kết quả trả về
        public async Task<AppResponseResult> LoginAsync(LoginViewModel model)
        {
            using (HttpClient http = new HttpClient())
            {
                var content = new StringContent(JsonConvert.SerializeObject(model), Encoding.UTF8, "application/json");
                HttpResponseMessage response = await http.PostAsync(Constants.LoginAPI, content);
                return JsonConvert.DeserializeObject<AppResponseResult>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
