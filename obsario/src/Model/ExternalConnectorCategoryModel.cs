/*
 * Groups external connectors under a category with an icon, order and translation code, and holds
 * the category's connectors in ExternalConnectors.
 */
using System.Collections.Generic;

namespace obsario.Model
{
    public class ExternalConnectorCategoryModel : obsarioModel
    {
        public string Icon { get; set; }
        public int ID { get; set; }
        public short Order { get; set; }
        public string TradCode { get; set; }
        public List<ExternalConnectorModel> ExternalConnectors { get; set; }
    }
}
