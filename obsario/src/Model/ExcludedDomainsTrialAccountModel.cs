/*
 * Plain record tying a domain string to an account ID; it skips TypeScript generation.
 */
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptGeneration]
	public class ExcludedDomainsTrialAccountModel : obsarioModel
	{
		public int AccountID { get; set; }
		public string Domain { get; set; }
		public int ID { get; set; }
	}
}
