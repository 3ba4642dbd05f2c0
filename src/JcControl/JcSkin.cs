using System.Collections.Generic;
using System.Drawing;

namespace JcControl
{
    public static class JcSkin
    {
        public static readonly string[] Skins = new string[] { "Default", "Blue" };

        /// <summary>
        /// The colours of each skin, in the order of Skins.
        /// </summary>
        private static readonly Dictionary<string, string[]> Colors = new Dictionary<string, string[]>();

        private static string _current = Skins[0];

        static JcSkin()
        {
            Colors.Add("FormMain_BackColor", new string[] { "#696969", "#1E3C64" });
            Colors.Add("FormMain_pnlTop_BeginColor", new string[] { "#CECBC6", "#C8DCF5" });
            Colors.Add("FormMain_pnlTop_EndColor", new string[] { "#949294", "#5A82B4" });
            Colors.Add("FormMain_sp1_BackColor", new string[] { "#6B6D6B", "#3C5A82" });
            Colors.Add("FormMain_sp2_BackColor", new string[] { "#6B6D6B", "#3C5A82" });
            Colors.Add("FormMain_pnlBottom_BeginColor", new string[] { "#CECBC6", "#C8DCF5" });
            Colors.Add("FormMain_pnlBottom_EndColor", new string[] { "#949294", "#5A82B4" });
            Colors.Add("FormMain_tv_BackColor", new string[] { "#D6D7E7", "#E6F0FA" });
        }

        public static string Current
        {
            get { return _current; }
            set { _current = value; }
        }

        /// <summary>
        /// The colour of key in the current skin; defaultColor for a key or skin it does not know.
        /// </summary>
        public static Color GetColor(string key, Color defaultColor)
        {
            string[] colors;
            int skin = System.Array.IndexOf(Skins, _current);
            if (skin < 0 || !Colors.TryGetValue(key, out colors))
            {
                return defaultColor;
            }
            return ColorTranslator.FromHtml(colors[skin]);
        }
    }
}
