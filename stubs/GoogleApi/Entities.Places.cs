// Stands in for GoogleApi's Places entities: autocomplete and details requests and responses.
using System.Collections.Generic;
using GoogleApi.Entities.Common;
using GoogleApi.Entities.Common.Enums;
using GoogleApi.Entities.Maps.Common;
using GoogleApi.Entities.Maps.Common.Enums;

namespace GoogleApi.Entities.Places.Common
{
    public class Prediction
    {
        public string Description { get; set; }
        public string PlaceId { get; set; }
    }

    public class PlaceResult
    {
        public string PlaceId { get; set; }
        public string Name { get; set; }
        public string FormattedAddress { get; set; }
        public IEnumerable<AddressComponent> AddressComponents { get; set; }
        public Geometry Geometry { get; set; }

        /// <summary>Minutes from UTC.</summary>
        public int? UtcOffset { get; set; }
    }
}

namespace GoogleApi.Entities.Places
{
    using GoogleApi.Entities.Places.Common;

    public class PlacesAutoCompleteResponse
    {
        public Status Status { get; set; }
        public IEnumerable<Prediction> Predictions { get; set; } = new List<Prediction>();
    }
}

namespace GoogleApi.Entities.Places.AutoComplete.Request
{
    public class PlacesAutoCompleteRequest
    {
        public string Key { get; set; }
        public string Input { get; set; }
        /// <summary>
        /// No stub reads SessionToken, whereas Google uses it to group autocomplete queries with
        /// the details request that ends them.
        /// </summary>
        public string SessionToken { get; set; }
        public Language Language { get; set; } = Language.English;
    }
}

namespace GoogleApi.Entities.Places.Details.Request.Enums
{
    [System.Flags]
    public enum FieldTypes
    {
        Basic = 1,
        Address = 2,
        BusinessStatus = 4,
        Geometry = 8
    }
}

namespace GoogleApi.Entities.Places.Details.Request
{
    using GoogleApi.Entities.Places.Details.Request.Enums;

    public class PlacesDetailsRequest
    {
        public string Key { get; set; }
        public string PlaceId { get; set; }
        public string SessionToken { get; set; }
        public FieldTypes Fields { get; set; } = FieldTypes.Basic;
        public Language Language { get; set; } = Language.English;
    }
}

namespace GoogleApi.Entities.Places.Details.Response
{
    using GoogleApi.Entities.Places.Common;

    public class PlacesDetailsResponse
    {
        public Status Status { get; set; }
        public PlaceResult Result { get; set; }
    }
}
