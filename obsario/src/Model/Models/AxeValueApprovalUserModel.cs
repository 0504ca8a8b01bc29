/*
 * Links an axe value, by ID and code, to a default approver string and a user mail address through
 * plain settable properties.
 */
namespace obsario.Model.Models
{
    public class AxeValueApprovalUserModel
    {
        public int AxeValueId { get; set; }
        public string AxeValueCode { get; set; }
        public string DefaultApprover { get; set; }
        public string UserMail { get; set; }
    }
}
