/*
 * Extends AxeValeurModel by carrying an AxeModel alongside the inherited fields.
 */
namespace obsario.Model
{
    public class AxeValeurAxeModel : AxeValeurModel
    {
        public AxeModel Axe{ get; set; }
    }
}
