/*
 * Pairs an axe ID with a flag marking it as specific.
 */
namespace obsario.Model.Models;

public class LimitingAxeResponse
{
    public int AxeID { get; set; }
    public bool IsSpecific { get; set; }
}
