/*
 * An exception that adds a settable error code and handled flag to the standard three
 * constructors.
 */
namespace obsario.Model
{
    public class OcrException : System.Exception
    {
        /// <summary>
        /// Handled and ErrorCode start as false and null, since no constructor sets them.
        /// </summary>
        public bool Handled { get; set; }
        public string ErrorCode { get; set; }
        public OcrException()
        { }
        public OcrException(string message) : base(message)
        { }
        public OcrException(string message, System.Exception inner) : base(message, inner)
        { }
    }
}
