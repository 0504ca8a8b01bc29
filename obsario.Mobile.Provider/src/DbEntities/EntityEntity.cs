/*
 * Pairs a Parents_ID with a Childs_ID, one instance per link.
 */
namespace obsario.Mobile.Provider.DbEntities
{
    public class EntityEntity
    {
        public int Parents_ID { get; set; }
        public int Childs_ID { get; set; }
    }
}
