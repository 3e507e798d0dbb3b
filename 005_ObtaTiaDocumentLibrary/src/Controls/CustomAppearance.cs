/*
 * Builds a text appearance with a fixed 9-point font in the family of the library's default font,
 * with an optional font style.
 */
using DevExpress.Utils;
using System.Drawing;

namespace ObtaTia.DocumentLibrary.Controls
{
    public class CustomAppearance : AppearanceDefault
    {
        /// <summary>
        /// This point size is used by both constructors, so every control styled with this
        /// appearance gets it.
        /// </summary>
        const float defoultFontSize = 9;

        public CustomAppearance()
            : base()
        {
            this.Font = new Font(AppearanceObject.DefaultFont.FontFamily, defoultFontSize);
        }

        public CustomAppearance(FontStyle fontStyle)
            : base()
        {
            this.Font = new Font(AppearanceObject.DefaultFont.FontFamily,
                defoultFontSize,
                fontStyle);
        }
    }
}
