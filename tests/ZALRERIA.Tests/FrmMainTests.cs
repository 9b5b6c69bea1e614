using System.Windows.Forms;
using Xunit;
using ZALRERIA.Forms;

namespace ZALRERIA.Tests
{
    public class FrmMainTests
    {
        [Fact]
        public void Loaded_form_shows_the_licence_expiry_date()
        {
            using (var form = new FrmMain { ExpiredDate = "31/12/2027" })
            {
                form.Show();
                Assert.Equal("Ngày hết hạn: 31/12/2027", form.Controls.Find("txtExpiredDate", true)[0].Text);
            }
        }
    }
}
