/*
 * Outcomes a view model can return; as the first member, Yes is also the default value.
 */
namespace obsario.Mobile.Core.ViewModels
{
	public enum ViewModelResult
	{
		Yes,
		No,
		Ok,
		Cancel,
		Delete,
		Clone,
		ChangeCategory,
		AllExpensesAreRefused,
		EditExpensePerDiem,
		NeedRefresh,
		Transfer,
		linkTransaction,
		NotFound,
		OkClosing,
		Unmodified
	}
}
