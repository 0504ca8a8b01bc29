namespace obsario.Manager
{
    /// <summary>
    /// Common base type for the managers. It holds no members.
    /// </summary>
    public abstract class BaseManager
    {
    }
}
