using System.Threading;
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

        // Closing an idle form ends the program through Application.Exit; on its own thread, so
        // the quit message it posts reaches no other test.
        [Fact]
        public void Closing_the_idle_form_ends_the_program()
        {
            FrmMain form = null;
            var thread = new Thread(() =>
            {
                form = new FrmMain { ExpiredDate = "31/12/2027" };
                form.Show();
                form.Close();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            Assert.True(form.IsDisposed);
        }
    }
}
