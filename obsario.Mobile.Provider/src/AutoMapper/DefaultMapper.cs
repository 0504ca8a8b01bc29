/*
 * Mapper holds one shared SourceMapper. It is unset until Initialize assigns a new instance, and
 * each later call replaces it.
 */
using obsario.Mobile.Provider.DbEntities;
using obsario.Model;
using Task = System.Threading.Tasks.Task;

namespace obsario.Mobile.Provider.AutoMapper
{
    public static class DefaultMapper
    {
        public static SourceMapper Mapper { get; private set; }
        public static void Initialize()
        {
            Mapper = new SourceMapper();
        }
    }
}
