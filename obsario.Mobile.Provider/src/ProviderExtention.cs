/*
 * Offers a single helper that maps a database Document to a DocumentModel through the shared
 * default mapper.
 */
using obsario.Model;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    public static class ProviderExtention
    {
        public static DocumentModel ToModel(Document doc)
        {
            return DefaultMapper.Mapper.MapToDocumentModel(doc);                
        }
    }
}
