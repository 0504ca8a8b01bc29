/*
 * Names the account states Master, Regular and Slave as string constants equal to their names.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AccountSlaveStates{
		public const string Master = "Master";
		public const string Regular = "Regular";
		public const string Slave = "Slave";
	}
}
