// Stands in for the Google Maps/Places back end of GoogleApi: the place table (places.csv in this folder) the Maps and Places
// answers come from, and great-circle distances.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using GoogleApi.Entities.Common;
using GoogleApi.Entities.Common.Enums;
using GoogleApi.Entities.Maps.Common;

namespace GoogleApi
{
    internal sealed class Place
    {
        public string PlaceId;
        public string Name;
        public string Locality;
        public string PostalCode;
        public string Country;
        public string CountryCode;
        public double Latitude;
        public double Longitude;
        public int UtcOffset;

        /// <summary>
        /// Every address here takes the form "postal code locality, country", whereas Google
        /// formats addresses by local custom, for example with the ZIP code after the state in the
        /// United States.
        /// </summary>
        public string FormattedAddress => Name == Locality ? $"{PostalCode} {Locality}, {Country}" : $"{Name}, {PostalCode} {Locality}, {Country}";

        /// <summary>
        /// Google also returns street, administrative-area and other components and tags most of
        /// them with several types, such as political. This stub gives only these three, each with
        /// one type.
        /// </summary>
        public List<AddressComponent> AddressComponents => new List<AddressComponent>
        {
            new AddressComponent { LongName = Locality, ShortName = Locality, Types = new[] { AddressComponentType.Locality } },
            new AddressComponent { LongName = PostalCode, ShortName = PostalCode, Types = new[] { AddressComponentType.Postal_Code } },
            new AddressComponent { LongName = Country, ShortName = CountryCode, Types = new[] { AddressComponentType.Country } }
        };

        public Geometry Geometry => new Geometry { Location = new CoordinateEx(Latitude, Longitude) };
    }

    internal static class PlaceTable
    {
        const double EarthRadiusMetres = 6371008.8;

        static readonly Lazy<List<Place>> places = new Lazy<List<Place>>(load);

        public static IReadOnlyList<Place> All => places.Value;

        static List<Place> load()
        {
            using var stream = typeof(PlaceTable).Assembly.GetManifestResourceStream("GoogleApi.places.csv");
            using var reader = new StreamReader(stream, Encoding.UTF8);
            var list = new List<Place>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                var f = line.Split(';');
                list.Add(new Place
                {
                    PlaceId = f[0],
                    Name = f[1],
                    Locality = f[2],
                    PostalCode = f[3],
                    Country = f[4],
                    CountryCode = f[5],
                    Latitude = double.Parse(f[6], CultureInfo.InvariantCulture),
                    Longitude = double.Parse(f[7], CultureInfo.InvariantCulture),
                    UtcOffset = int.Parse(f[8], CultureInfo.InvariantCulture)
                });
            }
            return list;
        }

        public static Place Find(string placeId)
        {
            return All.FirstOrDefault(p => p.PlaceId == placeId);
        }

        /// <summary>Places whose name and address hold every word of the input (case and accents ignored).</summary>
        public static IEnumerable<Place> Search(string input)
        {
            var words = fold(input ?? string.Empty).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return Enumerable.Empty<Place>();
            return All.Where(p =>
            {
                var text = fold(p.Name + " " + p.FormattedAddress);
                return words.All(text.Contains);
            });
        }

        /// <summary>The place nearest to the coordinate, if one lies within <paramref name="maxMetres"/>.</summary>
        public static Place Nearest(Coordinate coordinate, double maxMetres)
        {
            return All.Select(p => (place: p, metres: Metres(coordinate.Latitude, coordinate.Longitude, p.Latitude, p.Longitude)))
                .Where(x => x.metres <= maxMetres)
                .OrderBy(x => x.metres)
                .Select(x => x.place)
                .FirstOrDefault();
        }

        /// <summary>Great-circle (haversine) distance in metres.</summary>
        public static double Metres(double lat1, double lng1, double lat2, double lng2)
        {
            double rad(double deg) => deg * Math.PI / 180;
            var dLat = rad(lat2 - lat1);
            var dLng = rad(lng2 - lng1);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                + Math.Cos(rad(lat1)) * Math.Cos(rad(lat2)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * EarthRadiusMetres * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        static string fold(string text)
        {
            var decomposed = text.ToLowerInvariant().Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder(decomposed.Length);
            foreach (var c in decomposed)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c == '-' ? ' ' : c);
            }
            return sb.ToString();
        }
    }

    internal static class Languages
    {
        static readonly Dictionary<Language, string> codes = new Dictionary<Language, string>
        {
            [Language.Arabic] = "ar", [Language.Basque] = "eu", [Language.Bengali] = "bn", [Language.Bulgarian] = "bg",
            [Language.Catalan] = "ca", [Language.ChineseSimplified] = "zh-CN", [Language.ChineseTraditional] = "zh-TW",
            [Language.Croatian] = "hr", [Language.Czech] = "cs", [Language.Danish] = "da", [Language.Dutch] = "nl",
            [Language.English] = "en", [Language.EnglishAustralian] = "en-AU", [Language.EnglishGreatBritain] = "en-GB",
            [Language.Farsi] = "fa", [Language.Finnish] = "fi", [Language.Filipino] = "fil", [Language.French] = "fr",
            [Language.Galician] = "gl", [Language.German] = "de", [Language.Greek] = "el", [Language.Gujarati] = "gu",
            [Language.Hebrew] = "iw", [Language.Hindi] = "hi", [Language.Hungarian] = "hu", [Language.Indonesian] = "id",
            [Language.Italian] = "it", [Language.Japanese] = "ja", [Language.Kannada] = "kn", [Language.Korean] = "ko",
            [Language.Latvian] = "lv", [Language.Lithuanian] = "lt", [Language.Malayalam] = "ml", [Language.Marathi] = "mr",
            [Language.Norwegian] = "no", [Language.Polish] = "pl", [Language.Portuguese] = "pt", [Language.PortugueseBrazil] = "pt-BR",
            [Language.PortuguesePortugal] = "pt-PT", [Language.Romanian] = "ro", [Language.Russian] = "ru", [Language.Serbian] = "sr",
            [Language.Slovak] = "sk", [Language.Slovenian] = "sl", [Language.Spanish] = "es", [Language.Swedish] = "sv",
            [Language.Tamil] = "ta", [Language.Telugu] = "te", [Language.Thai] = "th", [Language.Turkish] = "tr",
            [Language.Ukrainian] = "uk", [Language.Vietnamese] = "vi"
        };

        public static string Code(Language language) => codes[language];
    }
}
