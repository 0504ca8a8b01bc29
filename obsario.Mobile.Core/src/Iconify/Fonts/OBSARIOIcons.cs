/*
 * Assigns each icon name an integer; every value lies between 57344 and 63743, the decimal span of
 * Unicode's Private Use Area, where icon fonts place custom glyphs.
 */
namespace obsario.Mobile.Core.Iconify.Fonts
{
	public enum OBSARIOIcons
	{
		n2fi_check = 59392,
		n2fi_expense = 59393,
		n2fi_expense_report = 59648,
		n2fi_electronic_tolling = 59395,
		n2fi_integer = 59396,
		n2fi_decimal = 59397,
		n2fi_mileage = 59398,
		n2fi_location_car = 59399,
		n2fi_half_page = 59648,
		n2fi_full_page = 59649,
		/// <summary>
		/// From here values drop to a lower block, so member order differs from value order.
		/// </summary>
		n2fi_timer = 57782,
		n2fi_fuel = 57822,
		n2fi_parking = 57831,
		n2fi_close = 57865,
		n2fi_direct_debit = 58013,
		n2fi_swap_vert = 58087,
		n2fi_work = 58123,
		n2fi_flight_takeoff = 58134,
		n2fi_tip = 59707,
		n2fi_washcar = 59651,
		n2fi_ik = 59652,
		n2fi_analytic = 59654,
		n2fi_support = 59655,
		n2fi_manual_input = 59658,
		n2fi_signal = 59659
	}
}
