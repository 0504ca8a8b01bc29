using System.Collections.Generic;

namespace Galratix.Auth.Public
{
    /// <summary>
    /// One page of results from the Galratix auth API.
    /// </summary>
    public class PaginatedList<T> : List<T>
    {
    }
}
