/*
 * An address component: full name, short name and its list of types.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    public class PerDiemAddressComponentModel
    {
        public string Name { get; set; }
        public string ShortName { get; set; }
        public List<string> Types { get; set; }
    }
}
