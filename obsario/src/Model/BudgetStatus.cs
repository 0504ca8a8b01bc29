namespace obsario.Model
{
    /// <summary>
    /// Values are numeric strings. BudgetStatusCode holds text codes for the same three states.
    /// </summary>
    [StringEnum]
    public static class BudgetStatus
    {
        /// <summary>
        /// Se référer au AnalyticSupervisor de la base de données afin de récupérer les status pour chaque type de supervisor
        /// </summary>
        public const string InProgress = "0"; // en cours
        public const string ToCome = "1"; // A venir
        public const string Closed = "2"; // Clos       
    }
}
