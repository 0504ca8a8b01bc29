// Stands in for GoogleApi's common entities (GoogleApi.Entities.Common*): coordinates, locations,
// geometry, and the language, status and address-component enums the app uses.
using System;
using System.Globalization;

namespace GoogleApi.Entities.Common
{
    public class Coordinate
    {
        public Coordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public override string ToString()
        {
            return Latitude.ToString(CultureInfo.InvariantCulture) + "," + Longitude.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class Location
    {
        public Location(Coordinate coordinate)
        {
            Coordinate = coordinate ?? throw new ArgumentNullException(nameof(coordinate));
        }

        public Coordinate Coordinate { get; }

        public override string ToString() => Coordinate.ToString();
    }

    public class Geometry
    {
        public Coordinate Location { get; set; }
    }
}

namespace GoogleApi.Entities.Common.Enums
{
    public enum Language
    {
        Arabic,
        Basque,
        Bengali,
        Bulgarian,
        Catalan,
        ChineseSimplified,
        ChineseTraditional,
        Croatian,
        Czech,
        Danish,
        Dutch,
        English,
        EnglishAustralian,
        EnglishGreatBritain,
        Farsi,
        Finnish,
        Filipino,
        French,
        Galician,
        German,
        Greek,
        Gujarati,
        Hebrew,
        Hindi,
        Hungarian,
        Indonesian,
        Italian,
        Japanese,
        Kannada,
        Korean,
        Latvian,
        Lithuanian,
        Malayalam,
        Marathi,
        Norwegian,
        Polish,
        Portuguese,
        PortugueseBrazil,
        PortuguesePortugal,
        Romanian,
        Russian,
        Serbian,
        Slovak,
        Slovenian,
        Spanish,
        Swedish,
        Tamil,
        Telugu,
        Thai,
        Turkish,
        Ukrainian,
        Vietnamese
    }

    public enum AddressComponentType
    {
        Locality,
        Postal_Code,
        Country
    }
}

namespace GoogleApi.Entities.Maps.Common
{
    using GoogleApi.Entities.Common;
    using GoogleApi.Entities.Common.Enums;
    using System.Collections.Generic;

    public class CoordinateEx : Coordinate
    {
        public CoordinateEx(double latitude, double longitude) : base(latitude, longitude)
        {
        }
    }

    public class LocationEx : Location
    {
        public LocationEx(CoordinateEx coordinate) : base(coordinate)
        {
        }
    }

    public class AddressComponent
    {
        public string LongName { get; set; }
        public string ShortName { get; set; }
        public IEnumerable<AddressComponentType> Types { get; set; }
    }
}

namespace GoogleApi.Entities.Maps.Common.Enums
{
    /// <summary>
    /// Google's services can also answer other statuses, such as a denied request or an exceeded
    /// query limit, which these four values cannot express.
    /// </summary>
    public enum Status
    {
        Ok,
        ZeroResults,
        NotFound,
        InvalidRequest
    }
}
