using ZendaNoFramework;

namespace obsario.Manager
{
    /// <summary>
    /// Common base type for the managers. As a framework object it is given the container that
    /// built it (DC), which the managers resolving their collaborators on demand use.
    /// </summary>
    public abstract class BaseManager : DCObject
    {
    }
}
