// Stands in for ZXing.Net.Mobile's MobileBarcodeScanner, MobileBarcodeScanningOptions and CameraResolution.
// There is no camera: Scan keeps a ScanRequest open, the host shows it image files (ShowImage) until one
// holds a code of the allowed formats, which completes the scan, or cancels it (the scan then gives null).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using SkiaSharp;

namespace ZXing.Mobile
{
    public class CameraResolution
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public override string ToString() => $"{Width}x{Height}";
    }

    public delegate CameraResolution CameraResolutionSelectorDelegate(List<CameraResolution> availableResolutions);

    public class MobileBarcodeScanningOptions
    {
        public bool UseNativeScanning { get; set; }
        public CameraResolutionSelectorDelegate CameraResolutionSelector { get; set; }
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();
    }

    /// <summary>An open scanner: the host answers it with ShowImage(path) or Cancel().</summary>
    public sealed class ScanRequest
    {
        readonly TaskCompletionSource<Result> answer = new TaskCompletionSource<Result>(TaskCreationOptions.RunContinuationsAsynchronously);

        internal ScanRequest(MobileBarcodeScanningOptions options, CameraResolution resolution)
        {
            Options = options;
            Resolution = resolution;
        }

        public MobileBarcodeScanningOptions Options { get; }

        /// <summary>The camera resolution the app's selector picked, or null without a selector.</summary>
        public CameraResolution Resolution { get; }

        internal Task<Result> Task => answer.Task;

        /// <summary>Points the camera at an image file: the code found completes the scan; with none the scanner stays open.</summary>
        public Result ShowImage(string path)
        {
            var result = Decode(File.ReadAllBytes(path), Options.PossibleFormats);
            if (result != null)
            {
                MobileBarcodeScanner.Close(this);
                answer.TrySetResult(result);
            }
            return result;
        }

        public void Cancel()
        {
            MobileBarcodeScanner.Close(this);
            answer.TrySetResult(null);
        }

        internal static Result Decode(byte[] image, List<BarcodeFormat> formats)
        {
            using var decoded = SKBitmap.Decode(image);
            if (decoded == null)
                throw new InvalidDataException("not an image SkiaSharp can read");
            using var bgra = decoded.Copy(SKColorType.Bgra8888);
            var pixels = new byte[bgra.Width * bgra.Height * 4];
            Marshal.Copy(bgra.GetPixels(), pixels, 0, pixels.Length);
            var source = new RGBLuminanceSource(pixels, bgra.Width, bgra.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
            var reader = new BarcodeReaderGeneric();
            reader.Options.TryHarder = true;
            if (formats != null && formats.Count > 0)
                reader.Options.PossibleFormats = formats;
            return reader.Decode(source);
        }
    }

    public class MobileBarcodeScanner
    {
        /// <summary>The resolutions this stand-in's camera offers to the app's selector.</summary>
        public static readonly List<CameraResolution> AvailableResolutions = new List<CameraResolution>
        {
            new CameraResolution { Width = 640, Height = 480 },
            new CameraResolution { Width = 1280, Height = 720 },
            new CameraResolution { Width = 1920, Height = 1080 }
        };

        static readonly object gate = new object();
        static ScanRequest pending;

        /// <summary>Raised when the app opens the scanner.</summary>
        public static event Action<ScanRequest> ScanRequested;

        /// <summary>The open scanner, or null.</summary>
        public static ScanRequest Pending
        {
            get { lock (gate) return pending; }
        }

        internal static void Close(ScanRequest request)
        {
            lock (gate)
            {
                if (pending == request)
                    pending = null;
            }
        }

        public bool UseCustomOverlay { get; set; }

        /// <summary>The code read, or null when the user cancels.</summary>
        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            options ??= new MobileBarcodeScanningOptions();
            var resolution = options.CameraResolutionSelector?.Invoke(new List<CameraResolution>(AvailableResolutions));
            var request = new ScanRequest(options, resolution);
            ScanRequest previous;
            lock (gate)
            {
                previous = pending;
                pending = request;
            }
            previous?.Cancel();
            ScanRequested?.Invoke(request);
            return request.Task;
        }
    }
}
