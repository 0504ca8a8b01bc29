/*
 * Password and login rules in which each field is nullable, so an unset rule stays distinct from
 * false or 0.
 */
namespace obsario.Model
{
  public class LoginRulesModel
  {
    public bool? PasswordForceMajMin { get; set; }
    public bool? PasswordForceNumber { get; set; }
    public bool? PasswordForceSpeChar { get; set; }
    public int? PasswordMinLength { get; set; }
    public bool? AllowUserWithoutMail { get; set; }
  }
}
