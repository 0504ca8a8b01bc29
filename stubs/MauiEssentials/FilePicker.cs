// Stands in for Microsoft.Maui.Storage.FilePicker and its option/result types. There is no picker
// window here: PickAsync keeps a PickRequest open until a host chooses a file of this machine or cancels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.Maui.Storage
{
    public class FilePickerFileType
    {
        public static readonly FilePickerFileType Pdf = new FilePickerFileType(new[] { ".pdf" });

        public FilePickerFileType(IEnumerable<string> extensions)
        {
            Value = extensions.ToList();
        }

        /// <summary>The file extensions this type allows.</summary>
        public IEnumerable<string> Value { get; }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }
        public FilePickerFileType FileTypes { get; set; }
    }

    public class FileResult
    {
        public FileResult(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }
        public string FileName { get; }

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(FullPath));
        }
    }

    /// <summary>An open picker: the host answers it with Choose(path) or Cancel().</summary>
    public sealed class PickRequest
    {
        readonly TaskCompletionSource<FileResult> answer = new TaskCompletionSource<FileResult>(TaskCreationOptions.RunContinuationsAsynchronously);

        internal PickRequest(PickOptions options)
        {
            Options = options ?? new PickOptions();
        }

        public PickOptions Options { get; }

        internal Task<FileResult> Task => answer.Task;

        public void Choose(string path)
        {
            if (!File.Exists(path))
                throw new FileNotFoundException("no such file", path);
            var allowed = Options.FileTypes?.Value;
            if (allowed != null && !allowed.Any(ext => path.EndsWith(ext, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException($"the picker only offers {string.Join(", ", allowed)} files", nameof(path));
            FilePicker.Close(this);
            answer.TrySetResult(new FileResult(Path.GetFullPath(path)));
        }

        public void Cancel()
        {
            FilePicker.Close(this);
            answer.TrySetResult(null);
        }
    }

    public static class FilePicker
    {
        static readonly object gate = new object();
        static PickRequest pending;

        /// <summary>Raised when the app opens the picker.</summary>
        public static event Action<PickRequest> PickRequested;

        /// <summary>The open picker, or null.</summary>
        public static PickRequest Pending
        {
            get { lock (gate) return pending; }
        }

        internal static void Close(PickRequest request)
        {
            lock (gate)
            {
                if (pending == request)
                    pending = null;
            }
        }

        /// <summary>Null when the user cancels, as on the phones.</summary>
        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            var request = new PickRequest(options);
            PickRequest previous;
            lock (gate)
            {
                previous = pending;
                pending = request;
            }
            previous?.Cancel();
            PickRequested?.Invoke(request);
            return request.Task;
        }
    }
}
