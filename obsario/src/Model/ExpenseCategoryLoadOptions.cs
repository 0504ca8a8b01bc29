/*
 * Four boolean switches for loading expense categories, all false unless set.
 */
namespace obsario.Model
{
    public class ExpenseCategoryLoadOptions
    {
        public bool LoadTax { get; set; }
        public bool LoadAxeStatus { get; set; }
        public bool LoadAllRate { get; set; }
        public bool DoNotLoadFlatRate { get; set; }
    }
}
