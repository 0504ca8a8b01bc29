/*
 * Connectivity check outcomes are numbered from 1, so the default value 0 matches no named member.
 */
using obsario.Model;

namespace obsario.Model
{
	public enum ApiCheckConnectivityResult{
		Success = 1,
		ConnectionError = 2,
		AuthenticationError = 3,
		KeyValidatedSuccessFully = 4,
		CorrectlyConfigure = 5,
		Created = 6,
		Deleted = 7,
	}
}
