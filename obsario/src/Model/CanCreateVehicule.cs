namespace obsario.Model
{
    /// <summary>
    /// A check for company creation must accept both All and OnlyCompany. A check for personal
    /// creation must accept both All and OnlyPersonal.
    /// </summary>
    [StringEnum]
    public static class CanCreateVehicule
    {
        /// <summary>
        /// Can create company and personnal vehicules
        /// </summary>
        public const string All = "All";
        /// <summary>
        /// Cannot create company or personnal vehicules
        /// </summary>
        public const string No = "No";
        /// <summary>
        /// Can create only company vehicules
        /// </summary>
        public const string OnlyCompany = "OnlyCompany";
        /// <summary>
        /// Can create only personnal vehicules
        /// </summary>
        public const string OnlyPersonal = "OnlyPersonal";
    }
}
