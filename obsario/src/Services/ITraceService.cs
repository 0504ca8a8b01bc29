using System;
using System.Net.Http;

namespace obsario.Services
{
	/// <summary>
	/// Type of the trace to record
	/// </summary>
	public enum TraceType
	{
		/// <summary>
		/// A trace used for debugging
		/// </summary>
		Debug,

		/// <summary>
		/// A informational trace
		/// </summary>
		Info,

		/// <summary>
		/// A warning
		/// </summary>
		Warning,

		/// <summary>
		/// An error
		/// </summary>
		Error
	}

	/// <summary>
	/// A generic service that can be used to write logs
	/// </summary>
	public interface ITraceService
	{
		/// <summary>
		/// Add an information to the logs
		/// </summary>
		/// <param name="message">Message to add</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Debug(string message, string username, TraceAccount accountInfo);

		/// <summary>
		/// Add an information to the logs
		/// </summary>
		/// <param name="message">Message to add</param>
		/// <param name="data">Data to add (optionnal)</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Debug(string message, object data = null, string username = "", TraceAccount accountInfo = null);

		/// <summary>
		/// Add an error to the logs
		/// </summary>
		/// <param name="message">Message to add</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Error(string message, string username, TraceAccount accountInfo = null);

		/// <summary>
		/// Add an error to the logs
		/// </summary>
		/// <param name="exception">The exception to add</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Error(Exception exception, string username = "", TraceAccount accountInfo = null);

		/// <summary>
		/// Add an error to the logs
		/// </summary>
		/// <param name="message">Message to add</param>
		/// <param name="data">Data to add (optionnal)</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Error(string message, object data = null, string username = "", TraceAccount accountInfo = null);

		/// <summary>
		/// Add an information to the logs
		/// </summary>
		/// <param name="message">Message to add</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Info(string message, string username, TraceAccount accountInfo);

		/// <summary>
		/// Add an information to the logs
		/// </summary>
		/// <param name="message">Message to add</param>
		/// <param name="data">Data to add (optionnal)</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Info(string message, object data = null, string username = "", TraceAccount accountInfo = null);

		/// <summary>
		/// Adds a new log entry
		/// </summary>
		/// <param name="type">Type of the log entry</param>
		/// <param name="message">Message to add</param>
		/// <param name="data">Data to add (optionnal)</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Log(TraceType type, string message, object data = null, string username = "", TraceAccount accountInfo = null);

		/// <summary>
		/// Adds a new log entry
		/// </summary>
		/// <param name="type">Type of the log entry, as a string</param>
		/// <param name="message">Message to add</param>
		/// <param name="data">Data to add (optionnal)</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Log(string type, string message, object data = null, string username = "", TraceAccount accountInfo = null);

		/// <summary>
		/// Add a warning to the logs
		/// </summary>
		/// <param name="message">Message to add</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Warning(string message, string username, TraceAccount accountInfo = null);

		/// <summary>
		/// Add a warning to the logs
		/// </summary>
		/// <param name="message">Message to add</param>
		/// <param name="data">Data to add (optionnal)</param>
		/// <param name="username">Username, used in OBSARIOWeb server to add info to the logs</param>
		/// <param name="accountInfo">Information about the user (optional)</param>
		void Warning(string message, object data = null, string username = "", TraceAccount accountInfo = null);
	}
}
