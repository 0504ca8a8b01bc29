/*
 * Declares a sync transaction factory: CreateTransaction takes any arguments and returns a
 * disposable transaction whose write-only properties are set before Commit.
 */
using System;
using obsario.Provider;

namespace obsario.Manager
{
    public interface ISyncManager
    {
        ISyncTransaction CreateTransaction(params object[] args);
    }

    public interface ISyncTransaction : IDisposable
    {
        string ClassName { set; }
        string MethodName { set; }
        string Json { set; }
        IDbTransaction Transaction { set; }
        void Commit();
    }
}
