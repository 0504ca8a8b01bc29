using Android.OS;

namespace obsario.Mobile.Droid.Lib
{
    public static class DeviceName
    {
        /// <summary>
        /// The device's marketing name: the model, preceded by the manufacturer unless the model
        /// already starts with it, the first letter in upper case ("Samsung SM-G960F").
        /// </summary>
        public static string getDeviceName()
        {
            var manufacturer = Build.Manufacturer ?? string.Empty;
            var model = Build.Model ?? string.Empty;
            var name = model.ToLowerInvariant().StartsWith(manufacturer.ToLowerInvariant()) ? model : manufacturer + " " + model;
            return capitalize(name);
        }

        private static string capitalize(string s)
        {
            if (string.IsNullOrEmpty(s) || char.IsUpper(s[0]))
                return s;
            return char.ToUpperInvariant(s[0]) + s.Substring(1);
        }
    }
}
