/*
 * Carries a contact name, email, phone and free-text description for a connector ask.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class ConnectorAskModel
    {
        public string Name { get; set; } 
        public string Email { get; set; } 
        public string Phone { get; set; } 
        public string Description { get; set; } 
    }
}
