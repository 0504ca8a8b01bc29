namespace obsario.Exceptions
{
    /// <summary>
    /// One field error of a ValidationException.
    /// </summary>
    public class ValidationError
    {
        public string Field { get; set; }
        public string Key { get; set; }
        public string Message { get; set; }
    }
}
