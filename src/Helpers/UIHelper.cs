using MaterialSkin;
using MaterialSkin.Controls;

namespace ZALRERIA.Helpers
{
    public static class UIHelper
    {
        // Một chủ đề sáng với một màu chủ đạo cho mọi form
        public static void ApplyTheme(MaterialForm form)
        {
            var manager = MaterialSkinManager.Instance;
            manager.AddFormToManage(form);
            manager.Theme = MaterialSkinManager.Themes.LIGHT;
            manager.ColorScheme = new ColorScheme(Primary.BlueGrey800, Primary.BlueGrey900, Primary.BlueGrey500, Accent.LightBlue200, TextShade.WHITE);
        }
    }
}
