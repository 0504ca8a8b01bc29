/*
 * A mission's optional start and end dates together with its list of expenses.
 */
using System;
using System.Collections.Generic;

namespace obsario.Model.Models;

public class MissionOrderDetails
{
    public DateTime? MissionStart { get; set; }

    public DateTime? MissionEnd { get; set; }

    public List<ExpenseMissionOrderModel> Expenses { get; set; }
}
