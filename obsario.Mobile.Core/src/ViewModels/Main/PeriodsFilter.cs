/*
 * Pairs a display name with the earliest date a period filter admits.
 */
namespace obsario.Mobile.Core.ViewModels.Main;
public class PeriodsFilter
{
	public string Name { get; set; }
	public DateTime MinDate { get; set; }

	public PeriodsFilter(string name, DateTime min)
	{
		Name = name;
		MinDate = min;
	}
}
