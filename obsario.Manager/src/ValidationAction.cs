namespace obsario.Manager
{
	/// <summary>
	/// Way to react to a bank validation that failed.
	/// Recall: asks again for validation.
	/// Reject: business level rejection.
	/// </summary>
	public enum ValidationAction
	{
		/// <summary>
		/// Recall asks again for validation; Reject is a business rejection.
		/// </summary>
		Recall, Reject
	}
}
