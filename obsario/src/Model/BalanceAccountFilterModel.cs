/*
 * Minimal id and name pair for a balance account.
 */
namespace obsario.Model
{
    public class BalanceAccountFilterModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
