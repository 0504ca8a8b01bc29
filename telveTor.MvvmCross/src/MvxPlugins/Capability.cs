namespace telveTor.MvvmCross.MvxPlugins.Capability
{
    /// <summary>
    /// What the device can do: camera, crop activity, a PDF reader for a given file.
    /// </summary>
    public interface ICapability
    {
        bool CameraAvailable();

        bool CropAvailable();

        bool PdfReaderAvailable(string filePath);
    }
}
