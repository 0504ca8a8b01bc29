/*
 * Reseller billing mode codes as string constants, with AllModes collecting all five for
 * membership checks.
 */
using System.Collections.Generic;

namespace obsario.Model;

[StringEnum]
public static class ResellerFacturationMode
{
    public const string ExpertComptable = "ExpertComptable";
    public const string Reports = "Reports";
    public const string Users = "Users";
    public const string ActiveUsers = "ActiveUsers";
    public const string ExpertComptableActiveUsers = "ExpertComptableActiveUsers";

    /// <summary>
    /// The set uses the default string comparer, so lookups are case-sensitive. The readonly field
    /// still points to a set that can be modified.
    /// </summary>
    public static readonly HashSet<string> AllModes = new HashSet<string>
        { ExpertComptable, Reports, Users, ActiveUsers, ExpertComptableActiveUsers };
}
