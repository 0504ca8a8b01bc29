/*
 * Display item that pairs an icon, a name and an optional value; ShowValue is true only when Value
 * is non-empty.
 */
using obsario.Model;

namespace obsario.Mobile.Core.ViewModels.Validation
{
    public class AxeDisplayModel : obsarioModel
    {
        public string Icon { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public bool ShowValue { get { return !string.IsNullOrEmpty(Value); } }
        public string SpecifCode { get; set; }
    }
}
