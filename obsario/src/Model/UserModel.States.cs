namespace obsario.Model
{
    public partial class UserModel
    {
        /// <summary>
        /// The values of State (UserState).
        /// </summary>
        public static class States
        {
            public const string WaitingValidation = UserState.WaitingValidation;
            public const string Enabled = UserState.Enabled;
            public const string Blocked = UserState.Blocked;
            public const string Disabled = UserState.Disabled;
        }

        /// <summary>
        /// The values of VolumeMeasureUnit.
        /// </summary>
        public enum VolumeUnits
        {
            Liter,
            Gallon,
        }
    }

    public partial class AccountModel
    {
        /// <summary>
        /// The values of State (AccountState).
        /// </summary>
        public static class States
        {
            public const string WaitingValidation = AccountState.WaitingValidation;
            public const string Registered = AccountState.Registered;
            public const string Verified = AccountState.Verified;
        }

        /// <summary>
        /// The values of Type (AccountType).
        /// </summary>
        public static class Types
        {
            public const string AdvancedCorporate = AccountType.AdvancedCorporate;
        }
    }

    public partial class AxeModel
    {
        /// <summary>
        /// The values of Type (AxeTypes).
        /// </summary>
        public static class Types
        {
            public const string Dropdown = AxeTypes.Dropdown;
        }
    }
}
