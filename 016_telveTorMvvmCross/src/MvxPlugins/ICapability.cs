namespace telveTor.MvvmCross.MvxPlugins.Capability
{
    /// <summary>
    /// What the device can do: take pictures, crop them, show a PDF file.
    /// </summary>
    public interface ICapability
    {
        bool CameraAvailable();

        bool CropAvailable();

        bool PdfReaderAvailable(string filePath);
    }
}
