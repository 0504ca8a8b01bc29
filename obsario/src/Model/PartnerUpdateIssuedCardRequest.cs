/*
 * Fields a partner request carries to update an issued card: phone, password, external ID and
 * email.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class PartnerUpdateIssuedCardRequest
    {
        public string Phone { get; set; }
        public string Password { get; set; }
        public string ExternalId { get; set; }
        public string Email { get; set; }
    }
}
