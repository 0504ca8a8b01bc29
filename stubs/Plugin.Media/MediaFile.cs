// Stands in for Plugin.Media.Abstractions.MediaFile: a picked file given by its path and a stream getter.
using System;
using System.IO;

namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// Keeps only the path and the stream getter, and ignores the constructor's other arguments,
    /// which Plugin.Media's MediaFile keeps.
    /// </summary>
    public sealed class MediaFile : IDisposable
    {
        Func<Stream> streamGetter;

        public MediaFile(string path, Func<Stream> streamGetter, Func<Stream> streamGetterForExternalStorage = null, string albumPath = null, string originalFilename = null)
        {
            Path = path;
            this.streamGetter = streamGetter;
        }

        public string Path { get; }

        public Stream GetStream()
        {
            if (streamGetter == null)
                throw new ObjectDisposedException(nameof(MediaFile));
            return streamGetter();
        }

        public void Dispose()
        {
            streamGetter = null;
        }
    }
}
