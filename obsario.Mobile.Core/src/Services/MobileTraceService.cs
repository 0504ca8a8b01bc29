/*
 * Keeps an in-memory log of recent trace entries. The Debug, Info, Warning and Error overloads
 * funnel into Log and then the private log method. That method fills in defaults, resolves a
 * username, turns data into text and appends to one static list under a lock. GetTraces renders
 * the list as text under the same lock. A normal write trims the list so it holds at most 150
 * entries afterwards.
 */
using ZendaNoFramework;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Provider;
using obsario.Services;
using Newtonsoft.Json;

namespace obsario.Mobile.Core.Services
{
    public class MobileTraceService : ITraceService, IDCObject
    {
        /// <summary>
        /// Static, so every instance, each one the factory builds included, writes to and reads
        /// from this one buffer; it is also the lock object.
        /// </summary>
        private static List<MobileTrace> traces = new List<MobileTrace>();
        public IDCContainer DC { get; set; }

        /// <summary>
        /// This reads traces under the same lock that writers hold. It also calls PadRight on
        /// Type, so an entry with a null Type would throw here.
        /// </summary>
        internal string GetTraces()
        {
            lock (traces)
            {
                // Both writers set Type, to the given value, "Unknown" or "LogError". In the date
                // format, slash and colon become the current culture's date and time separators.
                // Type is padded to ten characters so messages line up.
                return string.Join(
                    "\r\n",
                    traces.Select(t => $"{t.TimeUtc.ToString("dd/MM/yyyy HH:mm:ss")} [{t.Type.PadRight(10)}] ({t.Username}) {t.Message}" + (string.IsNullOrEmpty(t.Data) ? "" : " /// DATA : " + t.Data))
                );
            }
        }

        public void Log(string type, string message, object data = null, string username = "", TraceAccount accountInfo = null)
        {
            // Exceptions are replaced by a SerializableException wrapper before they reach log, so
            // the JSON step serializes the wrapper and not the raw exception.
            if (data is Exception exception)
            {
                data = new SerializableException(exception);
            }

            log(type, message, data, username, accountInfo);
        }

        public void Log(TraceType type, string message, object data = null, string username = "", TraceAccount accountInfo = null)
        {
            Log(type.ToString(), message, data, username, accountInfo);
        }

        /// <summary>
        /// Debug("msg", "text") binds to this overload because string matches better than object,
        /// so the second string becomes the username, not the data. Info, Warning and Error work
        /// the same way.
        /// </summary>
        public void Debug(string message, string username, TraceAccount accountInfo = null)
        {
            Debug(message, null, username, accountInfo);
        }

        public void Debug(string message, object data = null, string username = "", TraceAccount accountInfo = null)
        {
            Log(TraceType.Debug, message, data, username, accountInfo);
        }

        public void Info(string message, string username, TraceAccount accountInfo = null)
        {
            Info(message, null, username, accountInfo);
        }

        public void Info(string message, object data = null, string username = "", TraceAccount accountInfo = null)
        {
            Log(TraceType.Info, message, data, username, accountInfo);
        }

        public void Warning(string message, string username, TraceAccount accountInfo = null)
        {
            Warning(message, null, username, accountInfo);
        }

        public void Warning(string message, object data = null, string username = "", TraceAccount accountInfo = null)
        {
            Log(TraceType.Warning, message, data, username, accountInfo);
        }

        public void Error(string message, string username, TraceAccount accountInfo = null)
        {
            Error(message, null, username, accountInfo);
        }

        public void Error(string message, object data = null, string username = "", TraceAccount accountInfo = null)
        {
            Log(TraceType.Error, message, data, username, accountInfo);
        }

        public void Error(Exception exception, string username = "", TraceAccount accountInfo = null)
        {
            // The exception's type name is put in front of the message, so an
            // InvalidOperationException with message "x" logs "[InvalidOperationException] x", and
            // the exception itself goes on as data.
            Error("[" + exception.GetType().Name + "] " + exception.Message, exception, username, accountInfo);
        }

        private void log(string type, string message, object data, string username, TraceAccount accountInfo = null)
        {
            // An empty type and a blank message become "Unknown", so each stored entry has text
            // for GetTraces to format.
            if (string.IsNullOrEmpty(type))
            {
                type = "Unknown";
            }

            if (string.IsNullOrWhiteSpace(message))
            {
                message = "Unknown";
            }

            // Taken before the try, so the fallback entry in the catch carries the same time.
            DateTime timeUtc = DateTime.Now.ToUniversalTime();

            try
            {
                var dataAsString = string.Empty;

                // With no username given, the connected user's Mail is used when present. Any
                // failure, such as DC not being set, is swallowed and the username stays as
                // passed.
                if (string.IsNullOrEmpty(username))
                {
                    try
                    {
                        var user = DC.Resolve<ConnectedUser>();
                        if (user != null && !string.IsNullOrWhiteSpace(user.Mail))
                        {
                            username = user.Mail;
                        }
                    }
                    catch
                    { }
                }

                if (data != null)
                {
                    try
                    {
                        // Strings are stored as they are and other objects are serialized to JSON.
                        // If serialization throws, the data stays an empty string.
                        if (data is string)
                        {
                            dataAsString = data as string;
                        }
                        else
                        {
                            dataAsString = JsonConvert.SerializeObject(data);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                lock (traces)
                {
                    traces.Add(new MobileTrace
                    {
                        Message = message,
                        TimeUtc = timeUtc,
                        Type = type,
                        Data = dataAsString,
                        Username = username,
                    });

                    // Trimming starts only above 150 and cuts back to the newest 100: at 151
                    // entries, RemoveRange drops the first 51.
                    if (traces.Count > 150)
                    {
                        traces.RemoveRange(0, traces.Count - 100);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the normal add fails, a "LogError" entry naming the original message and the
                // exception is added instead. If that fails too, the error goes to RemoteLogging
                // and any further failure is dropped, so log does not throw.
                try
                {
                    lock (traces)
                    {
                        traces.Add(new MobileTrace
                        {
                            Message = "LOG EXCEPTION (was : " + message + ") : [" + ex.GetType().Name + "] " + ex.Message,
                            TimeUtc = timeUtc,
                            Type = "LogError"
                        });
                    }
                }
                catch (Exception ex2)
                {
                    try
                    {
                        RemoteLogging.Error(ex2);
                    }
                    catch { }
                }
            }
        }
    }

    public class MobileTraceServiceFactory : ITraceServiceFactory
    {
        /// <summary>
        /// tracerName and useBaseName are not read. Each call returns a new instance, but all of
        /// them share the static buffer.
        /// </summary>
        public ITraceService Build(string tracerName = "", bool useBaseName = true)
        {
            return new MobileTraceService();
        }

        public void SetBaseTracerName(string tracerName)
        {
            throw new NotImplementedException();
        }
    }

    public class MobileCardIssuingTraceService : MobileTraceService, ICardIssuingTraceService
    {
        /// <summary>
        /// The trace name is not read and the same instance comes back, so every named tracer logs
        /// into the one buffer.
        /// </summary>
        public ICardIssuingTraceService For(string traceName)
        {
            return this;
        }
    }
}
