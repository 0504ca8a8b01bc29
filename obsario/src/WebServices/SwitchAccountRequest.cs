/*
 * Request naming a source user and a destination user by ID. It also carries the mail, the
 * destination mail, the culture and device details, but no Auth block.
 */
namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class SwitchAccountRequest
    {
        public string Culture { get; set; }

        public string Mail { get; set; }

        public DeviceInfo DeviceInfo { get; set; }

        public int DestinationUserID { get; set; }

        public int SourceUserID { get; set; }

        public string DestinationMail { get; set; }
    }
}
