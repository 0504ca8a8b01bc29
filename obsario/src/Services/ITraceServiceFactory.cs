namespace obsario.Services
{
	/// <summary>
	/// A factory of <see cref="ITraceService"/>
	/// </summary>
	public interface ITraceServiceFactory
	{
		/// <summary>
		/// Build a trace service instance with the specified options
		/// </summary>
		/// <param name="tracerName">The name of the tracer</param>
		/// <param name="useBaseName">Indicates whether the base name should be used when building</param>
		/// <returns></returns>
		ITraceService Build(string tracerName = "", bool useBaseName = true);

		/// <summary>
		/// Sets the name of the base tracer
		/// </summary>
		/// <param name="tracerName">The new name of the base tracer name</param>
		/// <remarks>Used in n2fweb to set the database name. Must be called before <see cref="Build"/> method.</remarks>
		void SetBaseTracerName(string tracerName);
	}
}
