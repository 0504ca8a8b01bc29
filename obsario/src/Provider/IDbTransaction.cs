/*
 * Transaction handle offering Commit, with IDisposable for release.
 */
using System;

namespace obsario.Provider
{
    public interface IDbTransaction : IDisposable
    {
        void Commit();
    }
}
