namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    /// <summary>
    /// Body of a 422 response; message is the text shown in the obsarioException.
    /// </summary>
    public sealed class FailureResponse
    {
        public string message { get; set; }
    }
}
