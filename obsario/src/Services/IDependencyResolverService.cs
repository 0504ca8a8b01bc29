using System;

namespace obsario.Services
{
	/// <summary>
	/// Dependency resolver service, to be replaced in client dlls
	/// </summary>
	public interface IDependencyResolverService
	{
		/// <summary>
		/// Resolves a dependency
		/// </summary>
		/// <typeparam name="T">Type of dependency to resolve</typeparam>
		/// <returns>An instance of the dependency</returns>
		T Resolve<T>() where T : class;

		/// <summary>
		/// Resolves a dependency
		/// </summary>
		/// <param name="type">Type of dependency to resolve</param>
		/// <returns>An instance of the dependency</returns>
		object Resolve(Type type);

		/// <summary>
		/// Indicates whether it is possible to resolve a type
		/// </summary>
		/// <typeparam name="T">Type of dependency to resolve</typeparam>
		/// <returns>True if type is resolvable, false otherwise</returns>
		bool CanResolve<T>() where T : class;
	}
}
