/*
 * Holds a Vendor name, Siret and Siren strings, and APE codes, each with its list of APE names,
 * for both the entity and the establishment.
 */
using System.Collections.Generic;

namespace obsario.Model
{
    [Attributes.SkipTypeScriptGeneration]
    public class SirenResult
    {
        public string Vendor { get; set; }
        public string EstablishmentApeCode { get; set; }
        public string EntityApeCode { get; set; }
        public List<string> EntityApeNames { get; set; }
        public List<string> EstablishmentApeNames { get; set; }
        public string Siret { get; set; }

        public string Siren { get; set; }
    }
}
