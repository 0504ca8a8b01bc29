/*
 * Abstract DCObject base with only an empty protected constructor, extended by both managers.
 */
using ZendaNoFramework;

namespace obsario.Manager
{
	public abstract class BaseManager : DCObject
	{
		protected BaseManager()
		{
		}
	}
}
