// Stand-in for the MaterialSkin control library, which is not served here. It holds only the
// members that ZALRERIA calls: a theme manager with one colour scheme, a form that draws its
// header band in the primary colour, and a button that a contained, high-emphasis type fills
// with the primary colour and light text.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MaterialSkin.Controls;

namespace MaterialSkin
{
    public enum MouseState { HOVER }

    // Material palette colours as 0xRRGGBB.
    public enum Primary { BlueGrey500 = 0x607D8B, BlueGrey800 = 0x37474F, BlueGrey900 = 0x263238 }
    public enum Accent { LightBlue200 = 0x81D4FA }
    public enum TextShade { WHITE = 0xFFFFFF }

    // The dark and light shades of the primary colour are taken and not drawn by this stand-in.
    public class ColorScheme
    {
        public readonly Color PrimaryColor, AccentColor, TextColor;

        public ColorScheme(Primary primary, Primary darkPrimary, Primary lightPrimary, Accent accent, TextShade textShade)
        {
            PrimaryColor = FromRgb((int)primary);
            AccentColor = FromRgb((int)accent);
            TextColor = FromRgb((int)textShade);
        }

        private static Color FromRgb(int rgb) => Color.FromArgb(255, Color.FromArgb(rgb));
    }

    public class MaterialSkinManager
    {
        public enum Themes { LIGHT }

        public static MaterialSkinManager Instance { get; } = new MaterialSkinManager();

        private readonly List<Form> _forms = new List<Form>();
        private Themes _theme;
        private ColorScheme _colorScheme;

        public Themes Theme { get => _theme; set { _theme = value; UpdateForms(); } }
        public ColorScheme ColorScheme { get => _colorScheme; set { _colorScheme = value; UpdateForms(); } }

        public void AddFormToManage(MaterialForm form)
        {
            _forms.Add(form);
            form.FormClosed += (s, e) => _forms.Remove(form);
            UpdateForms();
        }

        private void UpdateForms()
        {
            foreach (Form form in _forms)
            {
                form.BackColor = Color.FromArgb(250, 250, 250); // the light theme's background
                form.Invalidate(true);
            }
        }
    }
}

namespace MaterialSkin.Controls
{
    public class MaterialForm : Form
    {
        private const int HeaderHeight = 64;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ColorScheme scheme = MaterialSkinManager.Instance.ColorScheme;
            if (scheme == null) return;
            using (var band = new SolidBrush(scheme.PrimaryColor))
                e.Graphics.FillRectangle(band, 0, 0, ClientSize.Width, HeaderHeight);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(14, 0, ClientSize.Width - 14, HeaderHeight),
                scheme.TextColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    public class MaterialButton : Button
    {
        public enum MaterialButtonDensity { Default }
        public enum MaterialButtonType { Contained }

        public MaterialButtonDensity Density { get; set; }
        public int Depth { get; set; }
        public bool HighEmphasis { get; set; }
        public Image Icon { get; set; }
        public MouseState MouseState { get; set; }
        public Color NoAccentTextColor { get; set; }
        public MaterialButtonType Type { get; set; }
        public bool UseAccentColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            ColorScheme scheme = MaterialSkinManager.Instance.ColorScheme;
            if (scheme == null || Type != MaterialButtonType.Contained || !HighEmphasis)
            {
                base.OnPaint(e);
                return;
            }
            Color fill = UseAccentColor ? scheme.AccentColor : scheme.PrimaryColor;
            if (!Enabled) fill = ControlPaint.Light(fill, 0.6f);
            using (var brush = new SolidBrush(fill))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, scheme.TextColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
