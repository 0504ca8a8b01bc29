/*
 * Holds the Values list of VehiculeBaremKmValuesModel entries for a VehiculeBaremKmModel.
 */
using System.Collections.Generic;

namespace obsario.Model.Partials
{
    public class VehiculeBaremKmModel
    {
        #region Extended Properties

        public List<VehiculeBaremKmValuesModel> Values { get; set; }

        #endregion Extended Properties
    }
}
