/*
 * Named display colors, each a seven-character hex RGB string of the form #rrggbb. The case of the
 * hex digits is mixed: Amber is upper-case #FFC107, while Alizarin is lower-case #e74c3c. An exact
 * string comparison with a color read from elsewhere can therefore fail on case alone.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class Color
    {
        /// <summary>
        /// As a worked example, #e74c3c splits into red e7 = 231, green 4c = 76 and blue 3c = 60.
        /// </summary>
        public const string Alizarin = "#e74c3c";
        public const string AlizarinDeep = "#c0392b";
        public const string Amber = "#FFC107";
        public const string Amethyst = "#9b59b6";
        public const string BelizeHole = "#2980b9";
        /// <summary>
        /// Black and White are the two extremes, #000000 with every channel at 0 and #ffffff with
        /// every channel at 255.
        /// </summary>
        public const string Black = "#000000";
        public const string Blue = "#2196F3";
        public const string BlueGreen = "#607D8B";
        public const string Brown = "#795548";
        public const string Carrot = "#e67e22";
        public const string CarrotDeep = "#d35400";
        public const string Concrete = "#95a5a6";
        public const string Coral = "#ecf0f1";
        public const string Cyan = "#00BCD4";
        public const string DeepConcrete = "#7f8c8d";
        public const string DeepOrange = "#FF5722";
        public const string DeepPurple = "#673AB7";
        public const string Emerland = "#2ecc71";
        public const string FireBrick = "#b22222";
        public const string Green = "#4CAF50";
        public const string GreenSea = "#16a085";
        public const string Grey = "#9E9E9E";
        public const string GreyFlat = "#bdc3c7";
        public const string Indigo = "#3F51B5";
        public const string LightBlue = "#03A9F4";
        public const string LightCoral = "#f08080";
        public const string LightGreen = "#8BC34A";
        public const string Lime = "#CDDC39";
        public const string MidnightBlue = "#2c3e50";
        public const string Nephritis = "#27ae60";
        public const string Orange = "#FF9800";
        public const string OrangeLight = "#f39c12";
        public const string PeteRiver = "#3498db";
        public const string Pink = "#E91E63";
        public const string Purple = "#9C27B0";
        public const string Red = "#f44336";
        public const string SunFlower = "#f1c40f";
        public const string Teal = "#009688";
        public const string Turquoise = "#1abc9c";
        public const string WetasPhalt = "#34495e";
        public const string White = "#ffffff";
        public const string Wisteria = "#8e44ad";
        public const string Yellow = "#FFEB3B";
        /// <summary>
        /// PurpleDream uses upper-case hex, and B661DA reads as red 182, green 97, blue 218.
        /// </summary>
        public const string PurpleDream = "#B661DA";
    }
}
