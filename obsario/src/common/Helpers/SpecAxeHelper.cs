namespace obsario.common.Helpers
{
    public static class SpecAxeHelper
    {
        /// <summary>
        /// An axe is offered on a category when it is generic (no category type of its own) or
        /// belongs to the category's type.
        /// </summary>
        public static bool IsAxeAvailableForCategory(string masterType, string categoryType, string specificCode, string categTypeSpecific)
        {
            return string.IsNullOrEmpty(categTypeSpecific) || categTypeSpecific == categoryType;
        }
    }
}
