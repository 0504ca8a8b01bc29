namespace obsario.Mobile.Core
{
    /// <summary>
    /// Axis data types the expense form tests by name.
    /// </summary>
    public static class DataTypeString
    {
        public static class Axe
        {
            public static class DataTypeString
            {
                public const string Money = "Money";
            }
        }
    }
}
