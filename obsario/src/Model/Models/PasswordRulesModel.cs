/*
 * Four integer password minimums: capital letters, numbers, special characters and length. Each
 * defaults to 0.
 */
namespace obsario.Model.Models
{
    public class PasswordRulesModel
    {
        public int MinPasswordCapitalLetters { get; set; }
        public int MinPasswordNumbers { get; set; }
        public int MinPasswordSpecialCharacter { get; set; }
        public int MinPasswordLength { get; set; }
    }
}
