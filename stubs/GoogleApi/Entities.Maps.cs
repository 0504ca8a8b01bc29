// Stands in for GoogleApi's Maps entities: geocoding, directions and static-map requests and responses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using GoogleApi.Entities.Common;
using GoogleApi.Entities.Common.Enums;
using GoogleApi.Entities.Maps.Common;
using GoogleApi.Entities.Maps.Common.Enums;

namespace GoogleApi.Entities.Maps.Geocoding.Common
{
    public class Result
    {
        public string PlaceId { get; set; }
        public string FormattedAddress { get; set; }
        public IEnumerable<AddressComponent> AddressComponents { get; set; }
        public Geometry Geometry { get; set; }
    }
}

namespace GoogleApi.Entities.Maps.Geocoding
{
    using GoogleApi.Entities.Maps.Geocoding.Common;

    public class GeocodeResponse
    {
        public Status Status { get; set; }
        public IEnumerable<Result> Results { get; set; } = new List<Result>();
    }
}

namespace GoogleApi.Entities.Maps.Geocoding.Location.Request
{
    public class LocationGeocodeRequest
    {
        public string Key { get; set; }
        public CoordinateEx Location { get; set; }
        public Language Language { get; set; } = Language.English;
    }
}

namespace GoogleApi.Entities.Maps.Directions.Request.Enums
{
    public enum Units
    {
        Metric,
        Imperial
    }
}

namespace GoogleApi.Entities.Maps.Directions.Request
{
    using GoogleApi.Entities.Maps.Directions.Request.Enums;

    public class WayPoint
    {
        public WayPoint(LocationEx location, bool isVia = false)
        {
            Location = location;
            IsVia = isVia;
        }

        public LocationEx Location { get; }
        public bool IsVia { get; }
    }

    public class DirectionsRequest
    {
        public string Key { get; set; }
        public LocationEx Origin { get; set; }
        public LocationEx Destination { get; set; }
        public IEnumerable<WayPoint> WayPoints { get; set; }
        /// <summary>
        /// The DirectionsApi in these stubs never reads Alternatives or OptimizeWaypoints and
        /// always answers one route with the waypoints in the given order, whereas Google's service
        /// may return several routes and reorder the waypoints.
        /// </summary>
        public bool Alternatives { get; set; }
        public bool OptimizeWaypoints { get; set; }
        public Language Language { get; set; } = Language.English;
        public Units Units { get; set; } = Units.Metric;
    }
}

namespace GoogleApi.Entities.Maps.Directions.Response
{
    public class Distance
    {
        /// <summary>Metres.</summary>
        public int Value { get; set; }
        public string Text { get; set; }
    }

    public class Leg
    {
        public Distance Distance { get; set; }
    }

    public class Route
    {
        public IEnumerable<Leg> Legs { get; set; } = new List<Leg>();
    }

    public class DirectionsResponse
    {
        public Status Status { get; set; }
        public IEnumerable<Route> Routes { get; set; } = new List<Route>();
    }
}

namespace GoogleApi.Entities.Maps.StaticMaps.Request
{
    public class MapSize
    {
        public MapSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public class MapMarker
    {
        public IList<Location> Locations { get; set; } = new List<Location>();
        public string Label { get; set; }
    }

    public class MapPath
    {
        public IList<Location> Points { get; set; } = new List<Location>();
    }

    public class StaticMapsRequest
    {
        /// <summary>Where the static-map images are served from: this machine unless a host sets another address.</summary>
        public static string BaseUrl { get; set; } = "http://127.0.0.1/maps/api/staticmap";

        public string Key { get; set; }
        public IList<MapMarker> Markers { get; set; } = new List<MapMarker>();
        public IList<MapPath> Paths { get; set; } = new List<MapPath>();
        public MapSize Size { get; set; }
        public Language Language { get; set; } = Language.English;

        /// <summary>The image address: size, one markers parameter per marker, one path parameter per path, language and key.</summary>
        public Uri GetUri()
        {
            var query = new List<string>();
            if (Size != null)
                query.Add($"size={Size.Width}x{Size.Height}");
            foreach (var marker in Markers ?? new List<MapMarker>())
            {
                var parts = new List<string>();
                if (!string.IsNullOrEmpty(marker.Label))
                    parts.Add("label:" + marker.Label);
                parts.AddRange(marker.Locations.Select(l => l.ToString()));
                query.Add("markers=" + WebUtility.UrlEncode(string.Join("|", parts)));
            }
            foreach (var path in Paths ?? new List<MapPath>())
                query.Add("path=" + WebUtility.UrlEncode(string.Join("|", path.Points.Select(p => p.ToString()))));
            query.Add("language=" + Languages.Code(Language));
            if (!string.IsNullOrEmpty(Key))
                query.Add("key=" + WebUtility.UrlEncode(Key));
            return new Uri(BaseUrl + "?" + string.Join("&", query));
        }
    }
}
