using Android.App;
using Android.Content.PM;
using Android.OS;
using GoogleApi.Entities.Maps.Common;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Model;
using obsario.Provider;
using ZendaNoFramework;

namespace obsario.Mobile.Droid.Views.Expense
{
    /// <summary>
    /// The trip of a mileage expense: when a step's place is chosen or a step removed, the route
    /// over the steps gives the distance and the map picture.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
                ScreenOrientation = ScreenOrientation.Portrait)]
    public class MapView : BaseToolbarActivity<MapViewModel>
    {
        protected override int ContentViewId { get => Resource.Layout.view_map; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            watchSteps();
            ViewModel.PropertyChanged += async (s, e) =>
            {
                // Steps is raised when a step is added or deleted.
                if (e.PropertyName == nameof(MapViewModel.Steps))
                {
                    watchSteps();
                    await updateRoute(ViewModel.IsRoundTrip);
                }
            };
        }

        private readonly HashSet<MapViewModel.StepItem> watched = new HashSet<MapViewModel.StepItem>();

        private void watchSteps()
        {
            foreach (var step in ViewModel.Steps.Where(watched.Add))
            {
                step.AutoCompleteItem.PropertyChanged += async (s, e) =>
                {
                    if (e.PropertyName == nameof(step.AutoCompleteItem.SelectedObject) && step.AutoCompleteItem.SelectedObject is MapHelper.MapPrediction prediction)
                    {
                        await placeChosen(step, prediction);
                    }
                };
            }
        }

        private async Task placeChosen(MapViewModel.StepItem step, MapHelper.MapPrediction prediction)
        {
            if (prediction.PlaceId == obsario.Resources.obsarioApp.MAPS_CURRENT_LOCATION)
            {
                step.UpdateCurrentLocation?.Invoke();
                return;
            }
            var place = await MapHelper.GetPlace(prediction.PlaceId);
            MapHelper.RefreshSessionToken();
            if (place == null)
            {
                return;
            }
            // Choosing a place resets the distance and the round trip, which the new route keeps.
            var roundTrip = ViewModel.IsRoundTrip;
            step.PlaceID = place.PlaceId;
            step.Name = place.Name;
            step.Address = place.FormattedAddress;
            step.Location = place.Geometry.Location;
            step.PlaceSelected.Execute(null);
            await updateRoute(roundTrip);
        }

        /// <summary>
        /// Once every step has a place: the route's distance (metres) and the map with the steps
        /// as markers; a round trip goes back again to the start.
        /// </summary>
        private async Task updateRoute(bool roundTrip)
        {
            var places = ViewModel.Steps.Where(s => s.Location != null).Select(s => new CoordinateEx(s.Location.Latitude, s.Location.Longitude)).ToList();
            if (places.Count < 2 || places.Count != ViewModel.Steps.Count)
            {
                return;
            }
            var isKm = ((UserModel)ZendaNo.Resolve<ConnectedUser>()).DistanceMeasureIsKm;
            var route = (await MapHelper.GetRoutes(places, isKm)).FirstOrDefault();
            if (route == null)
            {
                return;
            }
            ViewModel.Distance = route.Legs.Sum(l => l.Distance.Value).ToString();
            ViewModel.MapStream = MapHelper.GetStaticMap(places, roundTrip ? places.Append(places[0]).ToList() : places);
            if (roundTrip)
            {
                ViewModel.IsRoundTrip = true;
            }
        }
    }
}
