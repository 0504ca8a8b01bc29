/*
 * Builds a new LanguageModel by assigning each field of the given one across.
 */
using obsario.Mobile.Core.Helpers;
using obsario.Model;

namespace obsario.Mobile.Core.ViewModels.Mapping
{
    public static partial class CoreMapper
    {
        /// <summary>
        /// A null Code, Flag, Name or UniqueID stays null in the result; non-null strings are the
        /// same instances as in source.
        /// </summary>
        private static LanguageModel MapToLanguageModel(LanguageModel source)
        {
            return new LanguageModel
            {
                Code = (source.Code == null ? null : source.Code),
                EstimatedCountryID = source.EstimatedCountryID,
                Flag = (source.Flag == null ? null : source.Flag),
                ID = source.ID,
                Name = (source.Name == null ? null : source.Name),
                UniqueID = (source.UniqueID == null ? null : source.UniqueID),
            };
        }
    }
}
