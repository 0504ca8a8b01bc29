/*
 * Records a failure while handling an XML file: the time, message, stack trace, XML content and
 * machine name.
 */
using System;
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class XmlFileFacturXError
    {
        public DateTime TimeStamp { get; set; }
        public string Message { get; set; }
        public string StackTrace { get; set; }
        public string XmlContent { get; set; }
        /// <summary>
        /// Filled from the host at construction unless overwritten.
        /// </summary>
        public string MachineName { get; set; } = Environment.MachineName;
    }
}
