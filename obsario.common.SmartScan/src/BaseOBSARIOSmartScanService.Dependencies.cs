using obsario.common.SmartScan.Ocr;
using obsario.Model;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;

namespace obsario.common.SmartScan
{
    /// <summary>
    /// The services the platform subclass hands to the base service when the container builds it.
    /// </summary>
    public abstract partial class BaseOBSARIOSmartScanService
    {
        protected BaseOBSARIOSmartScanService(IImageService imageService, In2fContext context, ITraceService traceService, In2fVatNumberService vatNumberService, IBarCodeService barCodeService, IDependencyResolverService dependencyResolver, ICacheProvider cacheProvider, IGlobalSettingsService globalSettingsService)
        {
            ImageService = imageService;
            Context = context;
            TraceService = traceService;
            VatNumberService = vatNumberService;
            BarCodeService = barCodeService;
            DependencyResolver = dependencyResolver;
            CacheProvider = cacheProvider;
            GlobalSettingsService = globalSettingsService;
        }

        protected IImageService ImageService { get; private set; }
        protected In2fContext Context { get; private set; }
        protected ITraceService TraceService { get; private set; }
        protected In2fVatNumberService VatNumberService { get; private set; }
        protected IBarCodeService BarCodeService { get; private set; }
        protected IDependencyResolverService DependencyResolver { get; private set; }
        protected ICacheProvider CacheProvider { get; private set; }
        protected IGlobalSettingsService GlobalSettingsService { get; private set; }

        /// <summary>
        /// What the recognizer read during the last scan: the picture's OCR result, or the text
        /// entries of a PDF.
        /// </summary>
        protected OcrResult OcrResult { get; private set; }
    }
}
