using System.Diagnostics;
using System.Reflection;
using Newtonsoft.Json;
using ZendaNoFramework;

namespace obsario.Manager
{
    /// <summary>
    /// Hands out the registered sync transaction for a manager's change, named after the manager
    /// method that opens it and carrying that method's arguments as JSON, so the change is logged
    /// for the next sync.
    /// </summary>
    public class SyncManager : DCObject, ISyncManager
    {
        public ISyncTransaction CreateTransaction(params object[] args)
        {
            ISyncTransaction transaction = DC.Resolve<ISyncTransaction>();
            MethodBase caller = new StackFrame(1).GetMethod();
            transaction.ClassName = outerType(caller)?.Name;
            transaction.MethodName = sourceName(caller);
            transaction.Json = JsonConvert.SerializeObject(args, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            return transaction;
        }

        /// <summary>
        /// The class that declares the method, outside any compiler-generated state machine or
        /// closure class.
        /// </summary>
        private static System.Type outerType(MethodBase method)
        {
            var type = method?.DeclaringType;
            while (type?.DeclaringType != null && type.Name.StartsWith("<"))
            {
                type = type.DeclaringType;
            }
            return type;
        }

        /// <summary>
        /// The method name as written in the source: an async method runs as "&lt;Save&gt;d__1.MoveNext"
        /// and a lambda as "&lt;Save&gt;b__0", both named Save here.
        /// </summary>
        private static string sourceName(MethodBase method)
        {
            if (method == null)
            {
                return null;
            }
            string name = method.Name.StartsWith("<") ? method.Name : method.DeclaringType?.Name.StartsWith("<") == true ? method.DeclaringType.Name : method.Name;
            int end = name.IndexOf('>');
            return name.StartsWith("<") && end > 1 ? name.Substring(1, end - 1) : name;
        }
    }
}
