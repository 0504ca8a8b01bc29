using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;
using telveTor.Droid.Util;

namespace telveTor.Iconify.Droid
{
    /// <summary>
    /// The icon fonts the app uses: each enum's member names (with '_' for '-') are icon names,
    /// its values the glyphs in the font file registered with it.
    /// </summary>
    public static class Iconify
    {
        static readonly Dictionary<string, (char Glyph, string FontPath)> icons = new Dictionary<string, (char, string)>();

        public static IconifyInitializer With<TEnum>(string fontPath) where TEnum : struct, Enum
        {
            lock (icons)
            {
                foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
                {
                    icons[value.ToString().Replace('_', '-')] = ((char)Convert.ToInt32(value), fontPath);
                }
            }
            return new IconifyInitializer();
        }

        /// <summary>
        /// The glyph and font of a registered icon name ("fa-check").
        /// </summary>
        public static (char Glyph, string FontPath) Find(string iconName)
        {
            lock (icons)
            {
                if (iconName != null && icons.TryGetValue(iconName, out var icon))
                    return icon;
            }
            throw new ArgumentException("No icon with that key \"" + iconName + "\".");
        }

        /// <summary>
        /// Replaces each "{icon-name}" of a text by its glyph; unknown names stay as they are.
        /// </summary>
        public static string Compute(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return System.Text.RegularExpressions.Regex.Replace(text, @"\{([a-z0-9-]+)\}", m =>
            {
                lock (icons)
                {
                    return icons.TryGetValue(m.Groups[1].Value, out var icon) ? icon.Glyph.ToString() : m.Value;
                }
            });
        }
    }

    /// <summary>
    /// Chains the registration of further fonts.
    /// </summary>
    public class IconifyInitializer
    {
        public IconifyInitializer With<TEnum>(string fontPath) where TEnum : struct, Enum => Iconify.With<TEnum>(fontPath);
    }

    /// <summary>
    /// A drawable showing one icon glyph, of a size in dp and a colour.
    /// </summary>
    public class IconDrawable : Drawable
    {
        readonly Context context;
        int size = -1;

        public IconDrawable(Context context, string iconName)
        {
            this.context = context;
            IconName = iconName;
            var icon = Iconify.Find(iconName);
            Glyph = icon.Glyph;
            FontPath = icon.FontPath;
        }

        public string IconName { get; }
        public char Glyph { get; }
        public string FontPath { get; }
        public Android.Graphics.Color IconColor { get; private set; } = Android.Graphics.Color.Black;

        public override int IntrinsicWidth => size;
        public override int IntrinsicHeight => size;

        public IconDrawable SizeDp(int size)
        {
            this.size = size.ToPixel(context);
            SetBounds(0, 0, this.size, this.size);
            return this;
        }

        public IconDrawable SizePx(int size)
        {
            this.size = size;
            SetBounds(0, 0, size, size);
            return this;
        }

        public IconDrawable Color(Android.Graphics.Color color)
        {
            IconColor = color;
            return this;
        }
    }
}

namespace telveTor.Iconify.Droid.Widget
{
    /// <summary>
    /// A TextView whose text may name icons in braces ("{fa-check} Done"); they are shown as glyphs.
    /// </summary>
    public class IconTextView : TextView
    {
        public IconTextView(Context context) : base(context)
        {
        }

        public IconTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public IconTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        /// <summary>
        /// The text with its icon names replaced by their glyphs.
        /// </summary>
        public string ComputedText => telveTor.Iconify.Droid.Iconify.Compute(Text);
    }
}

namespace telveTor.Iconify.Fonts.FontAwesome
{
    /// <summary>
    /// The Font Awesome font: its file and icons.
    /// </summary>
    public class FontAwesomeModule
    {
        public string TtfFileName => "iconify/android-iconify-fontawesome.ttf";
        public Type Characters => typeof(FontAwesomeIcons);
    }
}

namespace telveTor.Iconify.Fonts.Material
{
    /// <summary>
    /// The Material icons font: its file and icons.
    /// </summary>
    public class MaterialModule
    {
        public string TtfFileName => "iconify/android-iconify-material.ttf";
        public Type Characters => typeof(MaterialIcons);
    }
}
