/*
 * Wraps the Google Maps and Places web services through the GoogleApi library: reverse geocoding,
 * place details, place autocomplete, driving directions and static map URLs. Every request carries
 * the API key from the shared global settings. Most requests take their language from the
 * connected user's culture through toLanguage. Autocomplete and place details both send
 * CurrentToken, which stays the same until RefreshSessionToken replaces it. GetRoutes keeps the
 * last successful places and routes in static properties to skip repeated lookups, and Clear drops
 * them. Failures are caught and turned into a toast plus a null or empty result rather than an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading.Tasks;
using Acr.UserDialogs;
using GoogleApi;
using GoogleApi.Entities.Common;
using GoogleApi.Entities.Common.Enums;
using GoogleApi.Entities.Maps.Common;
using GoogleApi.Entities.Maps.Common.Enums;
using GoogleApi.Entities.Maps.Directions.Request;
using GoogleApi.Entities.Maps.Directions.Request.Enums;
using GoogleApi.Entities.Maps.Directions.Response;
using GoogleApi.Entities.Maps.Geocoding;
using GoogleApi.Entities.Maps.Geocoding.Common;
using GoogleApi.Entities.Maps.Geocoding.Location.Request;
using GoogleApi.Entities.Maps.StaticMaps.Request;
using GoogleApi.Entities.Places.AutoComplete.Request;
using GoogleApi.Entities.Places.Common;
using GoogleApi.Entities.Places.Details.Request.Enums;
using GoogleApi.Entities.Places.Details.Response;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;
using ZendaNo = ZendaNoFramework.ZendaNo;

namespace obsario.Mobile.Core.Helpers {
    public static class MapHelper {
        /// <summary>
        /// Places from the last successful GetRoutes call; null means there is nothing cached to
        /// compare against. GetRoutes stores the caller's own list object here, so Clear empties
        /// that same list.
        /// </summary>
        public static List<CoordinateEx> lastPlaces { get; set; } = null;

        /// <summary>
        /// Routes that match lastPlaces. After a failed lookup it holds an empty list rather than
        /// null.
        /// </summary>
        public static List<Route> lastRoute { get; set; } = null;

        #region Routes Helpers

        /// <summary>
        /// Matches the culture code exactly, with case counting, against the listed codes. Any
        /// other value, including null or an unlisted regional form such as "es-MX", falls through
        /// to English. Both "zh" and "zh-CN" give simplified Chinese, and Hebrew is matched by
        /// "iw".
        /// </summary>
        static GoogleApi.Entities.Common.Enums.Language toLanguage(string language) {
			switch (language) {
				case "ar":
					return GoogleApi.Entities.Common.Enums.Language.Arabic;
				case "eu":
					return GoogleApi.Entities.Common.Enums.Language.Basque;
				case "bn":
					return GoogleApi.Entities.Common.Enums.Language.Bengali;
				case "bg":
					return GoogleApi.Entities.Common.Enums.Language.Bulgarian;
				case "ca":
					return GoogleApi.Entities.Common.Enums.Language.Catalan;
				case "zh":
					return GoogleApi.Entities.Common.Enums.Language.ChineseSimplified;
				case "zh-CN":
					return GoogleApi.Entities.Common.Enums.Language.ChineseSimplified;
				case "zh-TW":
					return GoogleApi.Entities.Common.Enums.Language.ChineseTraditional;
				case "hr":
					return GoogleApi.Entities.Common.Enums.Language.Croatian;
				case "cs":
					return GoogleApi.Entities.Common.Enums.Language.Czech;
				case "da":
					return GoogleApi.Entities.Common.Enums.Language.Danish;
				case "nl":
					return GoogleApi.Entities.Common.Enums.Language.Dutch;
				case "en":
					return GoogleApi.Entities.Common.Enums.Language.English;
				case "en-AU":
					return GoogleApi.Entities.Common.Enums.Language.EnglishAustralian;
				case "en-GB":
					return GoogleApi.Entities.Common.Enums.Language.EnglishGreatBritain;
				case "fa":
					return GoogleApi.Entities.Common.Enums.Language.Farsi;
				case "fi":
					return GoogleApi.Entities.Common.Enums.Language.Finnish;
				case "fil":
					return GoogleApi.Entities.Common.Enums.Language.Filipino;
				case "fr":
					return GoogleApi.Entities.Common.Enums.Language.French;
				case "gl":
					return GoogleApi.Entities.Common.Enums.Language.Galician;
				case "de":
					return GoogleApi.Entities.Common.Enums.Language.German;
				case "el":
					return GoogleApi.Entities.Common.Enums.Language.Greek;
				case "gu":
					return GoogleApi.Entities.Common.Enums.Language.Gujarati;
				case "iw":
					return GoogleApi.Entities.Common.Enums.Language.Hebrew;
				case "hi":
					return GoogleApi.Entities.Common.Enums.Language.Hindi;
				case "hu":
					return GoogleApi.Entities.Common.Enums.Language.Hungarian;
				case "id":
					return GoogleApi.Entities.Common.Enums.Language.Indonesian;
				case "it":
					return GoogleApi.Entities.Common.Enums.Language.Italian;
				case "ja":
					return GoogleApi.Entities.Common.Enums.Language.Japanese;
				case "kn":
					return GoogleApi.Entities.Common.Enums.Language.Kannada;
				case "ko":
					return GoogleApi.Entities.Common.Enums.Language.Korean;
				case "lv":
					return GoogleApi.Entities.Common.Enums.Language.Latvian;
				case "lt":
					return GoogleApi.Entities.Common.Enums.Language.Lithuanian;
				case "ml":
					return GoogleApi.Entities.Common.Enums.Language.Malayalam;
				case "mr":
					return GoogleApi.Entities.Common.Enums.Language.Marathi;
				case "no":
					return GoogleApi.Entities.Common.Enums.Language.Norwegian;
				case "pl":
					return GoogleApi.Entities.Common.Enums.Language.Polish;
				case "pt":
					return GoogleApi.Entities.Common.Enums.Language.Portuguese;
				case "pt-BR":
					return GoogleApi.Entities.Common.Enums.Language.PortugueseBrazil;
				case "pt-PT":
					return GoogleApi.Entities.Common.Enums.Language.PortuguesePortugal;
				case "ro":
					return GoogleApi.Entities.Common.Enums.Language.Romanian;
				case "ru":
					return GoogleApi.Entities.Common.Enums.Language.Russian;
				case "sr":
					return GoogleApi.Entities.Common.Enums.Language.Serbian;
				case "sk":
					return GoogleApi.Entities.Common.Enums.Language.Slovak;
				case "sl":
					return GoogleApi.Entities.Common.Enums.Language.Slovenian;
				case "es":
					return GoogleApi.Entities.Common.Enums.Language.Spanish;
				case "sv":
					return GoogleApi.Entities.Common.Enums.Language.Swedish;
				case "ta":
					return GoogleApi.Entities.Common.Enums.Language.Tamil;
				case "te":
					return GoogleApi.Entities.Common.Enums.Language.Telugu;
				case "th":
					return GoogleApi.Entities.Common.Enums.Language.Thai;
				case "tr":
					return GoogleApi.Entities.Common.Enums.Language.Turkish;
				case "uk":
					return GoogleApi.Entities.Common.Enums.Language.Ukrainian;
				case "vi":
					return GoogleApi.Entities.Common.Enums.Language.Vietnamese;
				default:
					return GoogleApi.Entities.Common.Enums.Language.English;
			}
		}

        
        /// <summary>
        /// Reverse geocodes a coordinate and returns the first result. A null location returns null
        /// before any request is built. A non-null culture overrides the connected user's culture
        /// for the response language.
        /// </summary>
        public static async Task<Result> GetGeocoding(CoordinateEx location, string culture = null) {
            if ((null == location)) {
                return null;
            }

            var request = new LocationGeocodeRequest {
                Key = SharedConfiguration.GlobalSettings.Instance.GoogleApiKey,
                Location = location,
                Language = culture != null ? toLanguage(culture) : toLanguage(ZendaNo.Resolve<ConnectedUser>().Culture)
            };

            try {
                GeocodeResponse response = await GoogleMaps.Geocode.LocationGeocode.QueryAsync(request);
                // Any status other than Ok, including an empty result set, counts as an error
                // here. An Ok response with no results still yields null through FirstOrDefault,
                // but without a toast.
                if ((null != response && (response.Status == Status.Ok))) {
                    return response.Results.FirstOrDefault();
                } else {
                    // Mensaje de Error
                    UserDialogs.Instance.Toast(new ToastConfig(MobileStrings.MAPS_GET_LOCATION_INFO_ERROR_MESSAGE) {
                        BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                        Duration = ToastConfig.DefaultDuration
                    });
                    return null;
                }
            } catch {
                // Mensaje de Error
                UserDialogs.Instance.Toast(new ToastConfig(MobileStrings.MAPS_GET_LOCATION_INFO_ERROR_MESSAGE) {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                return null;
            }
        }

        /// <summary>
        /// Fetches basic, address, business status and geometry details for a place id, always in
        /// English whatever the user's culture. It sends CurrentToken, the same value
        /// GetAutoCompletePredictions sends, so both calls made before the next RefreshSessionToken
        /// share one session token. A null id returns null. A bad status or an exception shows an
        /// error toast and returns null.
        /// </summary>
        public static async Task<PlaceResult> GetPlace(string placeId) {
            if ((null == placeId)) {
                return null;
            }

            var request = new GoogleApi.Entities.Places.Details.Request.PlacesDetailsRequest {
                Key = SharedConfiguration.GlobalSettings.Instance.GoogleApiKey,
                PlaceId = placeId,
                SessionToken = CurrentToken,
                Fields = FieldTypes.Basic | FieldTypes.Address | FieldTypes.BusinessStatus | FieldTypes.Geometry,
                Language = toLanguage("en")
            };

            try {
                var response = await GoogleApi.GooglePlaces.Details.QueryAsync(request);
                if ((null != response && (response.Status == Status.Ok))) {
                    return response.Result;
                } else {
                    // Mensaje de Error
                    UserDialogs.Instance.Toast(new ToastConfig(MobileStrings.MAPS_GET_PLACE_ERROR_MESSAGE) {
                        BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                        Duration = ToastConfig.DefaultDuration
                    });
                    return null;
                }
            } catch {
                // Mensaje de Error
                UserDialogs.Instance.Toast(new ToastConfig(MobileStrings.MAPS_GET_PLACE_ERROR_MESSAGE) {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                return null;
            }
        }

        /// <summary>
        /// Starts as a new GUID string when the class is first used and is shared by autocomplete
        /// and details requests.
        /// </summary>
        public static string CurrentToken { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// The token changes only here, so callers decide when one search session ends and the next
        /// begins.
        /// </summary>
        public static void RefreshSessionToken() {
            CurrentToken = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Overrides ToString so a prediction prints as its Description text.
        /// </summary>
        public class MapPrediction : Prediction {
            public override string ToString() {
                return Description;
            }
        }

        /// <summary>
        /// Returns autocomplete predictions for free text in the user's language. Unlike the other
        /// lookups, a bad status or an exception shows no toast and just yields an empty list, so
        /// callers never receive null.
        /// </summary>
        public static async Task<List<Prediction>> GetAutoCompletePredictions(string query) {
            var request = new PlacesAutoCompleteRequest {
                Key = SharedConfiguration.GlobalSettings.Instance.GoogleApiKey,
                Input = (query) + " ",
                SessionToken = CurrentToken,
                Language = toLanguage(ZendaNo.Resolve<ConnectedUser>().Culture)
            };

            try {
                var response = await GoogleApi.GooglePlaces.AutoComplete.QueryAsync(request);
                if ((null != response && (response.Status == Status.Ok))) {
                    return response.Predictions.ToList();
                } else {
                    return new List<Prediction>();
                }
            } catch {
                return new List<Prediction>();
            }
        }

        /// <summary>
        /// Empties and then nulls both caches, so the next GetRoutes call always sends a request.
        /// </summary>
        public static void Clear() {
            lastPlaces?.Clear();
            lastRoute?.Clear();

            lastPlaces = null;
            lastRoute = null;
        }

        /// <summary>
        /// Requests directions through places in the given order, with alternatives allowed, so
        /// several routes may come back. The list must hold at least one place, because First and
        /// Last throw on an empty list. With one place, origin and destination are the same point
        /// and there are no waypoints.
        /// </summary>
        public static async Task<List<Route>> GetRoutes(List<CoordinateEx> places, bool isKm) {
            var origin = places.First();
            var destination = places.Last();

            // Poner los waypoints
            var wayPoints = new List<WayPoint>();
            // Every place except the first and last becomes a waypoint. For 4 places, indexes 1
            // and 2 become waypoints, and OptimizeWaypoints is false, so Google keeps that order.
            for (var i = 1; i < places.Count - 1; i++) {
                wayPoints.Add(new WayPoint(new LocationEx(places[i]), false));
            }

            // Armar el request
            var request = new DirectionsRequest {
                Key = SharedConfiguration.GlobalSettings.Instance.GoogleApiKey,
                Origin = new LocationEx(origin),
                Destination = new LocationEx(destination),
                WayPoints = wayPoints.ToList(),
                Alternatives = true,
                OptimizeWaypoints = false,
                Language = toLanguage(ZendaNo.Resolve<ConnectedUser>().Culture),
                Units = (isKm ? Units.Metric : Units.Imperial)
            };

            // The cache is consulted only with at least two places and the same count as last
            // time. The request built above is then simply discarded when the cache matches.
            if (lastPlaces != null && (places.Count > 1 && lastPlaces.Count == places.Count)) {
                var isSame = true;

                for (var i = 0; i < places.Count; i++) {
                    var lat = places[i].Latitude;
                    var lng = places[i].Longitude;

                    var lastLat = lastPlaces[i].Latitude;
                    var lastLng = lastPlaces[i].Longitude;

                    // Coordinates are compared for exact equality. The loop does not stop early,
                    // so every pair is checked, and one differing point forces a new request.
                    isSame = isSame && lat == lastLat && lng == lastLng;
                }

                if (isSame) {
                    return lastRoute;
                }
            }

            DirectionsResponse response = null;
            try {
                // Exceptions are swallowed, so a thrown request ends up on the same path as a bad
                // status and shows the generic error toast.
                response = await GoogleMaps.Directions.QueryAsync(request);
            } catch { }

            if (response != null && response.Status == Status.Ok) {
                // Only an Ok response updates the cache, and it stores the caller's list reference
                // together with the routes.
                lastRoute = response.Routes.ToList();
                lastPlaces = places;

                return lastRoute;
            }

            // A failed or empty lookup resets lastRoute to an empty list and drops lastPlaces, so
            // the next call always makes a new request.
            lastRoute = new List<Route>();
            lastPlaces = null;

            // A zero-results answer gets the warning-colored toast. Every other failure, including
            // a null response after an exception, gets the danger-colored one.
            if (response != null && response.Status == Status.ZeroResults) {
                UserDialogs.Instance.Toast(new ToastConfig(MobileStrings.MAPS_NO_RESULT_ERROR) {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorWarning),
                    Duration = ToastConfig.DefaultDuration
                });
            } else {
                UserDialogs.Instance.Toast(new ToastConfig(MobileStrings.MAPS_GET_ROUTES_ERROR_MESSAGE) {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
            }

            // On failure this returns the new empty list, never null.
            return lastRoute;
        }

        #endregion

        #region Static Maps

        /// <summary>
        /// Builds a static map request and returns its URI rather than fetching anything. The
        /// markers are labeled in order, and the points are drawn as a single path.
        /// </summary>
        public static Uri GetStaticMap(List<CoordinateEx> markers, List<CoordinateEx> points) {
            // The points keep their list order, so the path is drawn through them in the sequence
            // given.
            var path = new MapPath {
                Points = points.Select(p => new Location(p)).ToList()
            };

            List<MapMarker> auxMarkers = new List<MapMarker>();
            // 65 is the character code of 'A', so three markers get labels A, B and C. A 27th
            // marker would get '[', the character after 'Z'.
            int marker = 65;
            foreach (CoordinateEx m in markers) {
                auxMarkers.Add(new MapMarker {
                    Locations = new List<Location> { new Location(m) },
                    Label = ((char)(marker++)).ToString()
                });
            }

            var req = new StaticMapsRequest {
                Key = SharedConfiguration.GlobalSettings.Instance.GoogleApiKey,
                Markers = auxMarkers,
                Paths = new List<MapPath>{path},
                Size = new MapSize(640, 400),
                Language = toLanguage(ZendaNo.Resolve<ConnectedUser>().Culture)
            };

            return req.GetUri();
        }

        #endregion
    }
}
