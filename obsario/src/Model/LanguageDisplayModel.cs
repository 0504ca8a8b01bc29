using obsario.Attributes;

namespace obsario.Model
{
  /// <summary>
  /// Model used to display the list of languages in the edit page of a LegalEntity
  /// </summary>
  [SkipTypeScriptResourceGeneration]
  public class LanguageDisplayModel
  {
    /// <summary>
    /// Languague object that represent the specific language
    /// </summary>
    public LanguageModel Language { get; set; }

    /// <summary>
    /// Is the language Used by the LegalEntity
    /// </summary>
    public bool Used { get; set; }
  }
}
