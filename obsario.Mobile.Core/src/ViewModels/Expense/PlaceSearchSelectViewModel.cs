/*
 * Place search screen that adds nothing to PlaceSearchViewModel, so it shares its navigation
 * types, search behaviour and result.
 */
using ZendaNoFramework;
using GoogleApi.Entities.Common;
using GoogleApi.Entities.Maps.Common;
using GoogleApi.Entities.Maps.Geocoding;
using GoogleApi.Entities.Places;
using GoogleApi.Entities.Places.AutoComplete.Request;
using GoogleApi.Entities.Places.Common;
using MvvmCross.Commands;
using obsario.Provider;
using obsario.Resources;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class PlaceSearchSelectViewModel : PlaceSearchViewModel
    {
        
    }
}
