namespace ZendaNoFramework.Collections.Concurrent
{
    /// <summary>
    /// The framework's own names for the thread-safe collections it uses.
    /// </summary>
    public class ConcurrentDictionary<TKey, TValue> : System.Collections.Concurrent.ConcurrentDictionary<TKey, TValue>
    {
    }

    public class ConcurrentStack<T> : System.Collections.Concurrent.ConcurrentStack<T>
    {
    }
}
