/*
 * Pairs a VehiculeBaremKmModel with its list of VehiculeBaremKmValuesModel rows.
 */
namespace obsario.Model
{
    using System.Collections.Generic;


    public class SlidingScaleModel
    {
        public List<VehiculeBaremKmValuesModel> Values { get; set; }

        public VehiculeBaremKmModel Barem { get; set; }
    }
}
