using System;
using obsario.Model;

namespace obsario.Validation
{
    /// <summary>
    /// Checks that a text is a single mail address (name@domain).
    /// </summary>
    public class EmailValidator
    {
        public bool IsValid(string mail)
        {
            return System.Net.Mail.MailAddress.TryCreate(mail, out var address)
                && address.Address == mail.Trim()
                && address.Host.Contains('.');
        }
    }

    public static class WorkflowRoleExtensions
    {
        /// <summary>
        /// Whether the user's role lets them approve ("Approve"), check ("Validate") or account
        /// ("Count") elements of the given master type (mission orders have their own rights).
        /// </summary>
        public static bool CanActOnWorkflow(this UserModel user, string action, string reportMasterType)
        {
            RoleModel role = user?.UserRole;
            if (role == null)
            {
                return false;
            }

            bool missionOrder = reportMasterType == ReportMasterType.MissionOrders;
            switch (action)
            {
                case "Approve":
                    return missionOrder ? role.CanApproveMissionOrder == true : role.CanApprove;
                case "Validate":
                    return missionOrder ? role.CanValidateMissionOrder == true : role.CanValidate;
                case "Count":
                    return missionOrder ? role.CanComptabiliserMissionOrder == true : role.CanComptabiliser;
                default:
                    return false;
            }
        }
    }
}
