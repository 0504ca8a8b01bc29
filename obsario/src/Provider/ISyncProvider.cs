/*
 * Contract for client sync data: read pending items, save a package, delete given items.
 */
using System.Collections.Generic;
using obsario.Model;

namespace obsario.Provider
{
    public interface ISyncProvider
    {
        List<SyncClientDataModel> GetDataToSync();
        void Save(SyncClientPackageModel value);
        void Delete(List<SyncClientDataModel> syncDatas);
    }
}
