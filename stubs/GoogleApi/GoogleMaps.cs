// Stands in for GoogleApi's GoogleMaps and GooglePlaces web-service entry points. Nothing goes on the
// network: geocoding, autocomplete and details answer from the place table; directions compute each
// leg's great-circle distance from its two points.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GoogleApi.Entities.Common;
using GoogleApi.Entities.Maps.Common.Enums;
using GoogleApi.Entities.Maps.Directions.Request;
using GoogleApi.Entities.Maps.Directions.Request.Enums;
using GoogleApi.Entities.Maps.Directions.Response;
using GoogleApi.Entities.Maps.Geocoding;
using GoogleApi.Entities.Maps.Geocoding.Common;
using GoogleApi.Entities.Maps.Geocoding.Location.Request;
using GoogleApi.Entities.Places;
using GoogleApi.Entities.Places.AutoComplete.Request;
using GoogleApi.Entities.Places.Common;
using GoogleApi.Entities.Places.Details.Request;
using GoogleApi.Entities.Places.Details.Response;

namespace GoogleApi
{
    public static class GoogleMaps
    {
        public static class Geocode
        {
            public static readonly LocationGeocodeApi LocationGeocode = new LocationGeocodeApi();
        }

        public static readonly DirectionsApi Directions = new DirectionsApi();

        public sealed class LocationGeocodeApi
        {
            /// <summary>How far from a tabled place a location may be and still be geocoded to it.</summary>
            public const double MaxDistanceMetres = 50000;

            public Task<GeocodeResponse> QueryAsync(LocationGeocodeRequest request, CancellationToken cancellationToken = default)
            {
                // Google's reverse geocoding usually returns several results for a point, from
                // street address up to country, in the requested language. This stub returns at
                // most the one nearest tabled place within MaxDistanceMetres, and it ignores
                // Language, Key and the cancellation token.
                if (request?.Location == null)
                    return Task.FromResult(new GeocodeResponse { Status = Status.InvalidRequest });
                var place = PlaceTable.Nearest(request.Location, MaxDistanceMetres);
                if (place == null)
                    return Task.FromResult(new GeocodeResponse { Status = Status.ZeroResults });
                return Task.FromResult(new GeocodeResponse
                {
                    Status = Status.Ok,
                    Results = new List<Result>
                    {
                        new Result
                        {
                            PlaceId = place.PlaceId,
                            FormattedAddress = place.FormattedAddress,
                            AddressComponents = place.AddressComponents,
                            Geometry = place.Geometry
                        }
                    }
                });
            }
        }

        public sealed class DirectionsApi
        {
            /// <summary>One route whose legs join origin, waypoints and destination in order.</summary>
            public Task<DirectionsResponse> QueryAsync(DirectionsRequest request, CancellationToken cancellationToken = default)
            {
                // Google measures legs along roads, and a via waypoint (IsVia) adds no leg there.
                // Here every waypoint starts a new leg, each leg is a straight great-circle
                // distance, and Key, Language, Units aside from the text, and the token are
                // ignored.
                if (request?.Origin == null || request.Destination == null)
                    return Task.FromResult(new DirectionsResponse { Status = Status.InvalidRequest });
                var points = new List<Coordinate> { request.Origin.Coordinate };
                points.AddRange((request.WayPoints ?? Enumerable.Empty<WayPoint>()).Select(w => w.Location.Coordinate));
                points.Add(request.Destination.Coordinate);

                var legs = new List<Leg>();
                for (var i = 0; i + 1 < points.Count; i++)
                {
                    var metres = (int)Math.Round(PlaceTable.Metres(points[i].Latitude, points[i].Longitude, points[i + 1].Latitude, points[i + 1].Longitude));
                    legs.Add(new Leg { Distance = new Distance { Value = metres, Text = distanceText(metres, request.Units) } });
                }
                return Task.FromResult(new DirectionsResponse
                {
                    Status = Status.Ok,
                    Routes = new List<Route> { new Route { Legs = legs } }
                });
            }

            static string distanceText(int metres, Units units)
            {
                return units == Units.Imperial
                    ? (metres / 1609.344).ToString("0.0", CultureInfo.InvariantCulture) + " mi"
                    : (metres / 1000.0).ToString("0.0", CultureInfo.InvariantCulture) + " km";
            }
        }
    }

    public static class GooglePlaces
    {
        public static readonly AutoCompleteApi AutoComplete = new AutoCompleteApi();
        public static readonly DetailsApi Details = new DetailsApi();

        public sealed class AutoCompleteApi
        {
            public const int MaxPredictions = 5;

            public Task<PlacesAutoCompleteResponse> QueryAsync(PlacesAutoCompleteRequest request, CancellationToken cancellationToken = default)
            {
                var found = PlaceTable.Search(request?.Input).Take(MaxPredictions)
                    .Select(p => new Prediction { PlaceId = p.PlaceId, Description = p.FormattedAddress })
                    .ToList();
                return Task.FromResult(new PlacesAutoCompleteResponse
                {
                    Status = found.Count > 0 ? Status.Ok : Status.ZeroResults,
                    Predictions = found
                });
            }
        }

        public sealed class DetailsApi
        {
            public Task<PlacesDetailsResponse> QueryAsync(PlacesDetailsRequest request, CancellationToken cancellationToken = default)
            {
                var place = PlaceTable.Find(request?.PlaceId);
                if (place == null)
                    return Task.FromResult(new PlacesDetailsResponse { Status = Status.NotFound });
                return Task.FromResult(new PlacesDetailsResponse
                {
                    Status = Status.Ok,
                    Result = new PlaceResult
                    {
                        PlaceId = place.PlaceId,
                        Name = place.Name,
                        FormattedAddress = place.FormattedAddress,
                        AddressComponents = place.AddressComponents,
                        Geometry = place.Geometry,
                        UtcOffset = place.UtcOffset
                    }
                });
            }
        }
    }
}
