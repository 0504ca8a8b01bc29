/*
 * Turns a receipt, given either as a PDF stream or as an image, into a SmartScanResult holding
 * amounts, taxes, date, description and company identifiers. Scan stores the source and starts
 * OnProcessScanAsync, which gathers OCR text entries: PDF text is read straight from the page, and
 * image-only pages are OCR'd through OnReadImage. onDeduce then builds an OcrDocument from
 * culture-specific JSON settings and runs one deductor per field, mostly in sequence, since later
 * deductors take earlier results as input. Tax-number lookup and any extra detection layers run on
 * parallel tasks. The layer keyed "Python" is finally reconciled with the main result by
 * mergeN2FxPython, which compares how well each side's taxes add up to its total.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using obsario.common.SmartScan.Ocr;
using static obsario.common.SmartScan.Deductor.OcrHotelTaxAmountDeductor;
using static obsario.common.SmartScan.Deductor.OcrAmountDeductor;
using static obsario.common.SmartScan.Deductor.OcrDateDeductor;
using static obsario.common.SmartScan.Deductor.OcrFuelVolumeDeductor;
using static obsario.common.SmartScan.Deductor.OcrTipAmountDeductor;
using static obsario.common.SmartScan.Deductor.OcrHotelNightsDeductor;
using static obsario.common.SmartScan.Deductor.OcrTaxeDeductor;
using static obsario.common.SmartScan.Deductor.OcrTitleDeductor;
using static obsario.common.SmartScan.Deductor.OcrTaxNumberDeductor;
using static obsario.common.SmartScan.Deductor.OcrSirenDeductor;
using obsario.Model;
using obsario.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using obsario.common.SmartScan.Deductor;
using ZendaNoFramework;
using Mivoza.Pdf;
using System.Diagnostics;
using Mivoza.Pdf.Content;
using W = Mivoza.Pdf.Rendering;

namespace obsario.common.SmartScan
{
    public abstract partial class BaseOBSARIOSmartScanService : ISmartScanService
    {
		/// <summary>
		/// Each layer runs on its own task in onDeduce against cloned entries. A layer whose Type
		/// is "Python" is the only one whose result is merged back into the returned result.
		/// </summary>
		public List<BaseDetectionLayerService> AdditionnalDetectionLayers { get; private set; } = new List<BaseDetectionLayerService>();
		/// <summary>
		/// Target size handed to the image resize step before PDF images are OCR'd; the subclass
		/// picks it to suit its OCR engine.
		/// </summary>
		public abstract int OcrPictureSize { get; }

        /// <summary>
        /// Read in onDeduce and the merge helpers for ImageWidth/ImageHeight. PDF reading
        /// overwrites its Width/Height page by page, so the final values come from the last page
        /// processed.
        /// </summary>
        protected SmartScanSource Source { get; set; }

        /// <summary>
        /// Source, Entries and MivozaResult are instance state, so one instance should run one
        /// scan at a time.
        /// </summary>
        public Task<SmartScanResult> Scan(SmartScanSource source)
        {
            Source = source;
            return OnProcessScanAsync(source);
        }

        /// <summary>
        /// PDF input is read by readPdf, and other input goes straight to the subclass OCR. Both
        /// paths can produce null entries, and onDeduce turns that into an unsuccessful result.
        /// </summary>
        protected virtual async Task<SmartScanResult> OnProcessScanAsync(SmartScanSource source)
        {
            List<OcrTextEntry> entries;
            if (source.Type == SmartScanSourceType.PdfStream)
            {
                entries = await readPdf(source);
                OcrResult = new OcrResult() { OcrTextEntries = entries };

                // MivozaResult is set only for PDF input that yielded entries.
                if (entries != null)
                    MivozaResult = JsonConvert.SerializeObject(entries, Formatting.None, GoogleCloudVisionSmartScanService.SerializerSettings);
            }
            else
            {
                OcrResult = await OnReadImage(source, false);
                entries = OcrResult?.OcrTextEntries;
            }

            BeforeDeduceOcrResult(entries);

            return onDeduce(entries);
        }

        /// <summary>
        /// Walks the pages in order and collects one flat list of entries. Pages with embedded text
        /// map each word's corners to a rectangle, while pages without text are OCR'd from an
        /// image. A null OCR result on any image page makes the whole method return null, not a
        /// partial list.
        /// </summary>
        private async Task<List<OcrTextEntry>> readPdf(SmartScanSource source)
        {
            var document = new PdfFixedDocument(source.Stream);
            var result = new List<OcrTextEntry>();
            var visualImageHeight = 0;
            foreach (PdfPage page in document.Pages)
            {
                var extractor = new PdfContentExtractor(page);
                // Only the first embedded image of the page is considered. It is used below only
                // when the page has no extractable words.
                var jpeg = extractor.ExtractImages(true).FirstOrDefault();
                var words = extractor.ExtractWords();
                if (words == null || !words.Any())
                {
                    var visualImageEntries = await extractAndReadImage(source, jpeg, page);
                    // Si on ne trouve pas le texte
                    if ((visualImageEntries?.Count ?? 0) < 5 && jpeg != null && jpeg.ImageFormat != PdfVisualImageFormat.Unknown)
                        // On fait un rendu d'image de toute la page
                        visualImageEntries = await extractAndReadImage(source, null, page);

                    if (visualImageEntries == null)
                        return null;
                    result.AddRange(visualImageEntries);
                } 
                else
                {
                    // For text pages the source dimensions become the page size in PDF units,
                    // truncated to int. Later these feed ImageWidth/ImageHeight and the vertical
                    // offset of the next page.
                    if (page != null)
                    {
                        source.Width = (int)page.Width;
                        source.Height = (int)page.Height;
                    }

                    // Corner 3 supplies top/left and corner 1 supplies bottom/right. Y is shifted
                    // by the summed heights of earlier text pages so that all pages stack into one
                    // coordinate space.
                    result.AddRange(words.Select(wa => new OcrTextEntry(wa.Text, new OcrRect()
                    {
                        Top = (decimal)wa.WordCorners[3].Y + visualImageHeight,
                        Left = (decimal)wa.WordCorners[3].X,
                        Bottom = (decimal)wa.WordCorners[1].Y + visualImageHeight,
                        Right = (decimal)wa.WordCorners[1].X
                    })).ToList());
                    // Only text pages advance the offset. For two text pages 842 high, page one
                    // keeps Y as is and page two gets +842. Image pages add nothing, because their
                    // entries come in the image's own coordinates.
                    visualImageHeight += source.Height;
                }
            }
            return result;
        }

        /// <summary>
        /// Produces a PNG, either from the embedded image or by rendering the whole page when no
        /// usable image is passed. It then resizes the PNG, base64-encodes it and sends it to
        /// OnReadImage with fromReadPdf set to true.
        /// </summary>
        private async Task<List<OcrTextEntry>> extractAndReadImage(SmartScanSource source,PdfVisualImage jpeg,PdfPage page)
        {

            using (var stream = new MemoryStream())
            {
                if(jpeg != null && jpeg.ImageFormat != PdfVisualImageFormat.Unknown)
                    jpeg.Save(stream, PdfVisualImageSaveFormat.Png);
                else
                {
                    var renderer = new W.PdfPageRenderer(page);
                    renderer.ConvertPageToImage(stream, W.PdfPageImageFormat.Png, new W.PdfRendererSettings());
                }

                string base64;
                // The resized width and height replace the caller's source dimensions; a null size
                // becomes 0. The dimensions therefore describe the OCR'd image, not the PDF page.
                using (var resizedStream = ZendaNo.Resolve<IImageService>().Resize(stream, ".png", OcrPictureSize,100,out int? width,out int? height))
                {
                    base64 = Convert.ToBase64String(resizedStream.ToArray());
                    source.Width = width.GetValueOrDefault();
                    source.Height = height.GetValueOrDefault();

                }
                // A fresh Base64 source carries only the size, the image data, DocumentID and
                // ReportTypeID. This lets the subclass treat it like any other image request.
                return (await OnReadImage(new SmartScanSource(source.Width,source.Height)
                {
                    Base64 = base64,
                    Type = SmartScanSourceType.Base64,
                    DocumentID = source.DocumentID,
                    ReportTypeID = source.ReportTypeID
                }, true))?.OcrTextEntries;
            }
        }

        /// <summary>
        /// Implemented by each OCR engine. fromReadPdf tells it whether the call comes from the PDF
        /// image path or from a direct image scan.
        /// </summary>
        protected abstract Task<OcrResult> OnReadImage(SmartScanSource source, bool fromReadPdf);
        /// <summary>
        /// Hook that receives a readable text rendering of the OcrDocument, called once per
        /// deduction before any deductor runs.
        /// </summary>
        protected virtual void OnImageRead(string readText) { }

        /// <summary>
        /// Called with the raw entries before deduction; for a failed read these entries can be
        /// null.
        /// </summary>
        protected virtual void BeforeDeduceOcrResult(List<OcrTextEntry> entries) { }

        /// <summary>
        /// Runs right after the OcrDocument is built and before any field is searched, so a
        /// subclass can adjust the document the deductors will see.
        /// </summary>
        protected virtual void AfterDeduceOcrResult(OcrDocument doc) { }

        /// <summary>
        /// Snapshot copy of the entries last passed to onDeduce, taken before the OcrDocument is
        /// built from them.
        /// </summary>
        protected List<OcrTextEntry> Entries { get; private set; }
        /// <summary>
        /// Compact JSON of the entries extracted from a PDF. It is left untouched for image input
        /// and for PDFs that yielded null, so it can hold data from an earlier scan.
        /// </summary>
        public string MivozaResult { get; private set; }

        public SmartScanEgineType EngineType { get; protected set; }

        /// <summary>
        /// Runs every deductor over one OcrDocument and fills a single SmartScanResult. The order
        /// matters: amount comes before hotel tax, tip and taxes because those take the total and
        /// currency as input. Taxes also feed a fallback total when no amount was found, and the
        /// Python layer merge comes last.
        /// </summary>
        private SmartScanResult onDeduce(List<OcrTextEntry> entries)
        {
            if (entries == null)
                return new SmartScanResult(false);

            Entries = new List<OcrTextEntry>(entries);
            var options = OnRequestOptions();
            var cultureSettings = OnRequestCultureSettings();
            // Falls back to the "*" entry when the requested culture has no settings. If neither
            // key exists, the dictionary indexer throws.
            var actualCulture = cultureSettings.ContainsKey(options.Culture) ? options.Culture : "*";
            var json = cultureSettings[actualCulture];
            var parsedSettings = new OcrDocument.OcrSettings();
            // The same JSON is used twice: populated into the document-wide settings here, then
            // parsed as a JObject so each deductor can read its own section.
            JsonConvert.PopulateObject(json, parsedSettings);
            parsedSettings.Culture = options.Culture;
            parsedSettings.RequestDate = options.RequestDate;
            // Builds word-bounded regex fragments from every currency code and symbol. Tokens that
            // appear inside the spaced alphabet string are dropped, which removes single letters.
            // For example "EUR" gives \bEUR\b, while a symbol "E" becomes "e", is found in the
            // string, and is skipped.
            var currency = options.Currencies.SelectMany(c => new[] { c.Code, c.Sigle }).Distinct().Where(s => !"a b c d e f g h i j k l m n o p q r s t u v w x y z".Contains(s.ToLower())).Select(s => @"\b" + s + @"\b").ToList();
            var settings = (JObject)JsonConvert.DeserializeObject(json);
            // Layers get entries produced by Clone rather than the list the OcrDocument is built
            // from, so they do not share those instances with the main deduction.
            var rawEntries = new List<OcrTextEntry>(entries.Select(e => e.Clone()));
            var doc = new OcrDocument(entries, parsedSettings);
            AfterDeduceOcrResult(doc);
            OnImageRead(doc.ToHumanString());
            var layers = new Dictionary<string, Task<SmartScanResult>>();
            foreach (var dl in AdditionnalDetectionLayers)
            {
                // Keys are the layer Type, or its list position when Type is null. Dictionary.Add
                // throws on a repeated key, so two layers with the same Type stop the scan.
                layers.Add(dl != null ? dl.Type ?? AdditionnalDetectionLayers.IndexOf(dl).ToString() : string.Empty, Task.Run(() =>
                {
                    var layerStopWatch = Stopwatch.StartNew();
                    var smartScanResult = dl.Deduct(rawEntries, options);
                    layerStopWatch.Stop();

                    return smartScanResult;
                }));
            }
            var sw = Stopwatch.StartNew();
            var result = new SmartScanResult()
            {
                ImageHeight = Source.Height,
                ImageWidth = Source.Width
            };
            // Every deductor section read through settings.Property must exist in the culture
            // JSON, because Property returns null for a missing name.
            var titleSettings = JsonConvert.DeserializeObject<TitleDeductorSettings>(settings.Property("Title").Value.ToString());
            var title = doc.Find<OcrTitleDeductor, string, TitleDeductorSettings>(titleSettings);
            if (title?.Value != null)
            {
                result.Description = title.Value;
            }

            // Runs alongside the remaining deductors and writes Description, Siret, Siren and
            // VatNumber on the shared result. It is started only after the title is set, so it can
            // read it. Any exception is logged and swallowed, leaving those fields as they were.
            var taxNumberTask = Task.Run(() =>
            {
                try
                {
                    // The SIREN search runs only for the "fr" settings or the "*" fallback. It
                    // gets the CorrectStrings entry keyed by the title found, or null when no
                    // title was found.
                    if (actualCulture == "fr" || actualCulture == "*")
                    {
                        var descriptionCorrectedStrings = string.IsNullOrEmpty(result.Description) ? null : titleSettings.CorrectStrings.FirstOrDefault(c => c.Key == result.Description);

                        var siren = doc.Find<OcrSirenDeductor, OcrSiren, SirenSettings>(new SirenSettings()
                        {
                            DescriptionFinded = descriptionCorrectedStrings
                        });
                        if (siren?.Value != null)
                        {
                            result.Description = siren.Value.Description;
                            result.Siret = siren.Value.Siret;
                            result.Siren = siren.Value.Siren;
                        }
                    }

                    // DoSearch is true only when neither the title nor a SIREN match produced a
                    // description. In that case the tax-number match supplies the description too;
                    // otherwise only VatNumber is set.
                    var taxNumberSettings = new TaxNumberSettings()
                    {
                        TaxNumbers = TaxNumberSettings.Instance.Get(),
                        DoSearch = string.IsNullOrEmpty(result.Description)

                    };
                    var taxNumber = doc.Find<OcrTaxNumberDeductor, OcrTaxNumber, TaxNumberSettings>(taxNumberSettings);
                    if (taxNumber?.Value != null)
                    {
                        if (taxNumberSettings.DoSearch)
                            result.Description = taxNumber.Value.Description;
                        result.VatNumber = taxNumber.Value.TaxNumber;
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        ZendaNo.Resolve<ITraceService>().Error(ex, "");
                    }
                    catch (Exception)
                    {
                        //ignore, do not fail generating OCR analysing
                    }
                }
            })
            ;


            var fuelSettings = JsonConvert.DeserializeObject<FuelSettings>(settings.Property("Fuel").Value.ToString());
            // Fuel volume and hotel nights reuse the document-wide number replacements instead of
            // their own section's values.
            fuelSettings.NumberReplacementStrings = parsedSettings.NumberReplacementStrings;
            var fuelVolume = doc.Find<OcrFuelVolumeDeductor, decimal?, FuelSettings>(fuelSettings);
            if (fuelVolume != null)
            {
                if (fuelVolume.Value != null)
                {
                    result.FuelVolume = fuelVolume.Value;
                    result.BoxFuel = fuelVolume.Box;
                }
            }

            var amountSettings = JsonConvert.DeserializeObject<AmountSettings>(settings.Property("Amount").Value.ToString());
            // Currencies and tax rates come from the request options, not from the JSON. They
            // override whatever the section provided.
            amountSettings.Currencies = currency;
            amountSettings.TaxeRates = options.TaxeRates;
            var amount = doc.Find<OcrAmountDeductor, OcrAmountDeductor.OcrAmount, AmountSettings>(amountSettings);
            if (amount?.Value != null)
            {
                result.AmountTTC = amount.Value.Amount.GetValueOrDefault();
                result.Currency = amount.Value.Currency;
                result.BoxAmount = amount.Box;
            }

            var hotelAmountSettings = JsonConvert.DeserializeObject<TaxAmountSettings>(settings.Property("HotelTaxAmount").Value.ToString());
            hotelAmountSettings.TaxeRates = options.TaxeRates;
            hotelAmountSettings.Currencies = currency;
            // Hotel tax and tip are found relative to the total and currency from the amount step.
            // If no amount was found, AmountTTC is still 0 here.
            hotelAmountSettings.AmountTTC = result.AmountTTC;
            hotelAmountSettings.Currency = result.Currency;
            var hotelAmount = doc.Find<OcrHotelTaxAmountDeductor, OcrTaxAmount, TaxAmountSettings>(hotelAmountSettings);
            if (hotelAmount?.Value != null)
            {
                result.HotelTaxAmount = hotelAmount.Value.Amount.GetValueOrDefault();
                result.BoxTaxAmount = hotelAmount.Box;
            }

            var tipAmountSettings = JsonConvert.DeserializeObject<TipAmountSettings>(settings.Property("TipAmount").Value.ToString());
            tipAmountSettings.TaxeRates = options.TaxeRates;
            tipAmountSettings.Currencies = currency;
            tipAmountSettings.AmountTTC = result.AmountTTC;
            tipAmountSettings.Currency = result.Currency;
            var tipAmount = doc.Find<OcrTipAmountDeductor, OcrTipAmount, TipAmountSettings>(tipAmountSettings);
            if (tipAmount?.Value != null)
            {
                result.TipAmount = tipAmount.Value.Amount.GetValueOrDefault();
                result.BoxTipAmount = tipAmount.Box;
            }

            var hotelNightsSettings = JsonConvert.DeserializeObject<NightsSettings>(settings.Property("HotelNights").Value.ToString());
            hotelNightsSettings.NumberReplacementStrings = parsedSettings.NumberReplacementStrings;
            var hotelNights = doc.Find<OcrHotelNightsDeductor, int?, NightsSettings>(hotelNightsSettings);
            if (hotelNights != null)
            {
                if (hotelNights.Value != null)
                {
                    result.HotelNights = hotelNights.Value.GetValueOrDefault();
                    result.BoxHotelNights = hotelNights.Box;
                }
            }

            var dateSettings = JsonConvert.DeserializeObject<DateSettings>(settings.Property("Date").Value.ToString());
            dateSettings.Culture = options.Culture;

            var date = doc.Find<OcrDateDeductor, DateTime?, DateSettings>(dateSettings);
            if (date != null)
            {
                if (date.Value != null)
                {
                    result.Date = date.Value;
                    result.BoxDate = date.Box;
                }
            }

            var taxeSettings = JsonConvert.DeserializeObject<TaxeSettings>(settings.Property("Taxe").Value.ToString());
            taxeSettings.TaxeRates = options.TaxeRates;
            // The tax deductor uses the amount found above as a reference. This is why it runs
            // after the amount step.
            taxeSettings.AmountDeducted = result.AmountTTC;
            var taxe = doc.Find<OcrTaxeDeductor, OcrTaxes, TaxeSettings>(taxeSettings);
            if (taxe?.Value != null)
            {
                result.Taxes = taxe.Value;
                result.BoxTaxe = taxe.Box;
            }

            // When no total was found but taxes were, the total is rebuilt from each rate as tax ×
            // (1 + r) / r. For example a 20% rate with 2.00 tax gives 2.00 / (1 − 1/1.2) = 12.00.
            // Rates of 0 or below add nothing.
            if (amount?.Value == null)
            {
                if (taxe?.Value != null)
                {
                    decimal estimatedAmountTTC = default(decimal);
                    try
                    {
                        estimatedAmountTTC = taxe.Value.Sum(tr => tr.Rate > 0 ? Math.Round(tr.Amount / (1 - (1 / (1 + (tr.Rate / 100)))), 2) : 0);
                    }
                    catch (Exception)
                    {
                    }
                    // Prefers a number on the document within ±0.10 of the estimate.
                    // FirstOrDefault returns 0 when none qualifies, which triggers the text search
                    // below.
                    var found = doc.ByPosition.SelectMany(p => p.Numbers).Where(n => n.Value >= (estimatedAmountTTC - 0.1M) && n.Value <= (estimatedAmountTTC + 0.1M)).Select(n => n.Value).Distinct().FirstOrDefault();
                    if (found <= 0)
                    {
                        // Steps from estimate − 0.10 to estimate + 0.10 by 0.01 and looks for each
                        // value's "0.##" text, which uses the current culture's separator, inside
                        // any string. For an estimate of 12.00 the first tries are "11.9", "11.91"
                        // and so on, and the first hit wins.
                        for (var estimatedTTCBest = (estimatedAmountTTC - 0.1M); estimatedTTCBest <= (estimatedAmountTTC + 0.1M); estimatedTTCBest += 0.01M)
                        {
                            var val = estimatedTTCBest.ToString("0.##");
                            if (doc.ByPosition.Any(s => s.String.Value.Contains(val)))
                            {
                                found = estimatedTTCBest;
                                break;
                            }
                        }
                    }

                    // The estimate itself is used when nothing on the page matches.
                    // AmountCalculated marks that the total came from this path and not from
                    // reading an amount.
                    result.AmountTTC = found > 0 ? found : estimatedAmountTTC;
                    if (result.AmountTTC > 0)
                        result.AmountCalculated = true;
                }
            }

            // The tax-number task must finish before the merge, since it writes fields of the same
            // result.
            taxNumberTask.Wait();
            sw.Stop();
            try
            {
                // Waits at most 3000 ms for all layers. A timeout just continues, and a faulted
                // layer makes WaitAll throw, which is caught here.
                Task.WaitAll(layers.Select(t => t.Value).ToArray(), 3000);
            }
            catch (Exception)
            {
            }

            foreach(var t in layers)
            {
                var task = t.Value;
                try
                {
                    var debugMessage = task.Status;
                }
                catch (Exception)
                {
                    //Not yet
                }
            }

            try
            {
                // With no "Python" key, Value is null and the result is kept. Reading Result
                // blocks until that layer completes even after the timeout above, and a faulted
                // layer throws here, which keeps the unmerged result.
                result = mergeN2FxPython(result, layers.FirstOrDefault(l => l.Key == "Python").Value?.Result);
            }
            catch (Exception)
            {
                //Ignore
            }

            return result;
        }

        /// <summary>
        /// Overwrites only the total, the taxes and their two boxes. Description, date, hotel tax
        /// and every other field keep their values.
        /// </summary>
        private SmartScanResult mergeCopyTo(SmartScanResult obsarioResult, SmartScanResult result)
        {
            obsarioResult.AmountTTC = result.AmountTTC;
            obsarioResult.BoxAmount = result.BoxAmount;
            obsarioResult.Taxes = result.Taxes;
            obsarioResult.BoxTaxe = result.BoxTaxe;
            return obsarioResult;
        }

        /// <summary>
        /// Decides which side's total and taxes to keep. When the main result has no taxes, Python
        /// wins if its taxes add up to its total or if the main total is 0. When both have taxes
        /// that add up to their own totals, or both are equal, the main result stays. Otherwise the
        /// totals and tax sets are cross-checked, and hotel receipts are checked with the hotel tax
        /// removed.
        /// </summary>
        private SmartScanResult mergeN2FxPython(SmartScanResult obsarioResult, SmartScanResult pythonResult)
        {
            if (pythonResult == null)
            {
                return obsarioResult;
            }
            if (!verifyTaxExists(obsarioResult.Taxes))
            {
                if(matchesTaxWithTtc(pythonResult.Taxes, pythonResult.AmountTTC))
                {
                    return mergeCopyTo(obsarioResult, pythonResult);
                }
                if(obsarioResult.AmountTTC == 0)
                {
                    return mergeCopyTo(obsarioResult, pythonResult);
                }
                return obsarioResult;
            }
            // The main result has taxes but no total, so Python's total and amount box are
            // combined with the main taxes.
            if(obsarioResult.AmountTTC == 0 && pythonResult.AmountTTC > 0)
            {
                var tempResult = new SmartScanResult()
                {
                    ImageHeight = Source.Height,
                    ImageWidth = Source.Width,
                    AmountTTC = pythonResult.AmountTTC,
                    BoxTaxe = obsarioResult.BoxTaxe,
                    BoxAmount = pythonResult.BoxAmount
                };
                obsarioResult.Taxes.CopyTo(tempResult.Taxes);
                return mergeCopyTo(obsarioResult, tempResult);
            }
            // Same total and an equal tax list on both sides means there is nothing to merge.
            if(verifyTaxesEqual(obsarioResult.Taxes, pythonResult.Taxes, obsarioResult.AmountTTC, pythonResult.AmountTTC))
            {
                return obsarioResult;
            }
            var obsarioMatches = false;
            var pythonMatches = false;
            if (obsarioResult.Taxes?.Any() == true)
            {
                obsarioMatches = matchesTaxWithTtc(obsarioResult.Taxes, obsarioResult.AmountTTC);
            }
            if(pythonResult.Taxes?.Any() == true)
            {
                pythonMatches = matchesTaxWithTtc(pythonResult.Taxes, pythonResult.AmountTTC);
            }

            try
            {
                if (obsarioMatches && !pythonMatches)
                {
                    return obsarioResult;
                }
                else if (obsarioMatches && pythonMatches)
                {
                    return obsarioResult;
                }
                else if (!obsarioMatches && !pythonMatches)
                {
                    //mélanger pour avoir les taxes qui match

                    //si il concorde au moins avec le montant TTC de Python, tu prends les taxes de Python
                    if (matchesTaxWithTtc(pythonResult.Taxes, obsarioResult.AmountTTC))
                    {
                        var tempResult = new SmartScanResult()
                        {
                            ImageHeight = Source.Height,
                            ImageWidth = Source.Width,
                            AmountTTC = obsarioResult.AmountTTC,
                            BoxTaxe = pythonResult.BoxTaxe,
                            BoxAmount = obsarioResult.BoxAmount
                        };
                        pythonResult.Taxes.CopyTo(tempResult.Taxes);
                        return mergeCopyTo(obsarioResult, tempResult);
                    }
                    //si il concorde au moins avec le montant TTC de obsario, tu prends les taxes de obsario
                    else if (matchesTaxWithTtc(obsarioResult.Taxes, pythonResult.AmountTTC))
                    {
                        var tempResult = new SmartScanResult()
                        {
                            ImageHeight = Source.Height,
                            ImageWidth = Source.Width,
                            AmountTTC = pythonResult.AmountTTC,
                            BoxTaxe = obsarioResult.BoxTaxe,
                            BoxAmount = pythonResult.BoxAmount
                        };
                        obsarioResult.Taxes.CopyTo(tempResult.Taxes);
                        return mergeCopyTo(obsarioResult, tempResult);
                    }
                    //sinon si c'est un hotel, tu tentes de récupérer le montant TTC et les taxes qui vont avec en fonction de ce montant de taxe
                    else if (obsarioResult.HotelTaxAmount > 0)
                    {
                        var hotelTest = verifyHotel(obsarioResult, pythonResult, obsarioResult.HotelTaxAmount.Value);
                        if (hotelTest == null)
                        {
                            //si pas concluant essaye de voir qui est le plus près de ne pas être null en TTC
                            if (pythonResult.AmountTTC > obsarioResult.AmountTTC)
                                return mergeCopyTo(obsarioResult, pythonResult);
                            return obsarioResult;
                        }
                        //si ok mise à jour
                        hotelTest.ImageHeight = Source.Height;
                        hotelTest.ImageWidth = Source.Width;
                        return mergeCopyTo(obsarioResult, hotelTest);
                    }
                    //sinon si TTC obsarioResult = 0 && Python TTC > 0 prend le TTC et les taxes de python
                    else if (obsarioResult.AmountTTC == 0 && pythonResult.AmountTTC > 0)
                    {
                        return mergeCopyTo(obsarioResult, pythonResult);
                    }
                    //sinon prend obsarioResul
                    return obsarioResult;
                }
                //sinon si TTC ne correspond pas mais Python taxes match prends le tout
                else if (!obsarioMatches && pythonMatches)
                {
                    //si c'est un hotel mettre les taxes de python en fonction de l'hotel tax
                    if (obsarioResult.HotelTaxAmount > 0)
                    {
                        var hotelTest = verifyHotel(obsarioResult, pythonResult, obsarioResult.HotelTaxAmount.Value);
                        if (hotelTest == null)
                        {
                            //si pas concluant essaye de voir qui est le plus près de ne pas être null en TTC
                            if (pythonResult.AmountTTC > obsarioResult.AmountTTC)
                                return mergeCopyTo(obsarioResult, pythonResult);
                            return obsarioResult;
                        }
                        //si ok mise à jour
                        hotelTest.ImageHeight = Source.Height;
                        hotelTest.ImageWidth = Source.Width;
                        return mergeCopyTo(obsarioResult, hotelTest);
                    }
                    else
                        return obsarioResult;
                }
            }
            catch
            {
                //ignore
            }

            return obsarioResult;
        }

        /// <summary>
        /// True only for a non-null collection with at least one tax.
        /// </summary>
        private bool verifyTaxExists(OcrTaxes taxes)
        {
            return taxes != null && taxes.Any();
        }

        private void copyTaxe(OcrTaxes taxes, int length)
        {
            taxes = new OcrTaxes();
            for (int i = 0; i < length; i++)
            {
                taxes.Add(new OcrTaxe()
                {
                    Amount = 0,
                    Rate = 0,
                    Calculated = null
                });
            }
        }

        /// <summary>
        /// Requires the same total, both tax lists non-null, the same count, and IsEquals to agree.
        /// </summary>
        private bool verifyTaxesEqual(OcrTaxes obsarioTaxes, OcrTaxes pythonTaxes, decimal obsarioAmount, decimal pythonAmount)
        {
            if (obsarioAmount == pythonAmount)
            {
                if (obsarioTaxes != null && pythonTaxes != null)
                {
                    var obsarioCount = obsarioTaxes.Count();
                    if (obsarioCount == pythonTaxes.Count())
                    {
                        return obsarioTaxes.IsEquals(pythonTaxes);
                    }
                }
            }
            return false;
        }

        private bool verifyTtcEqual(decimal obsarioAmount, decimal pythonAmount)
        {

            return obsarioAmount == pythonAmount;
        }

        /// <summary>
        /// Checks whether base amounts rebuilt from each tax, plus the taxes, land within a
        /// rounding tolerance of the total. Rates are stored as percents and divided by 100, so
        /// 7.7, 3.7 and 2.5 match the coarse list and get a 0.025 step, while all others use 0.005.
        /// Returns false for no taxes, a total of 0 or less, or a first rate of 0.
        /// </summary>
        private bool matchesTaxWithTtc(OcrTaxes inputTaxes, decimal amountTtc)
        {
            if (inputTaxes != null && inputTaxes.Any() && amountTtc > 0)
            {
                decimal[] coarseStepRates = { 0.077M, 0.037M, 0.025M };
                var amounts = new List<decimal>();
                var amounts2 = new List<decimal>();
                var TaxRate = new List<decimal>();
                var TaxAmount = new List<decimal>();
                var roundingSteps = new List<decimal>();
                var tolerances = new List<decimal>();
                if (inputTaxes[0].Rate != 0)
                {
                    foreach (var inputTaxe in inputTaxes)
                    {
                        TaxRate.Add(inputTaxe.Rate / 100);
                        TaxAmount.Add(inputTaxe.Amount);
                    }

                    foreach (var rate in TaxRate)
                    {
                        if (coarseStepRates.Any(r => r == rate))
                        {
                            roundingSteps.Add(0.025M);
                        }
                        else
                        {
                            roundingSteps.Add(0.005M);
                        }
                    }

                    for (int i = 0; i < roundingSteps.Count(); i++)
                    {
                        // Each rate adds step / rate + step, rounded to 3 places. For a 20% rate
                        // this is 0.005 / 0.20 + 0.005 = 0.030. The summed tolerance gets 0.001
                        // added and is then rounded to 2 places, giving 0.03.
                        tolerances.Add(Math.Round(roundingSteps[i] / TaxRate[i] + roundingSteps[i], 3));
                    }

                    var tolerance = tolerances.Sum() + 0.001M;
                    tolerance = Math.Round(tolerance, 2);

                    for (int i = 0; i < TaxAmount.Count(); i++)
                    {
                        // Continuing the 20% example: a tax of 2.00 gives base 10.00 and 12.00
                        // with tax. A total of 12.00 lies strictly between 11.97 and 12.03, so it
                        // matches.
                        var baseAmount = Math.Round(TaxAmount[i] / TaxRate[i], 2);
                        amounts.Add(baseAmount);
                        amounts2.Add(baseAmount + TaxAmount[i]);
                    }

                    var amount2 = amounts2.Sum();

                    return (amount2 - tolerance) < amountTtc && amountTtc < (amount2 + tolerance);
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the hotel tax from each total before matching. The order is main taxes on the
        /// main total, Python on Python, Python taxes on the main total, then main taxes on the
        /// Python total, and the first match wins. The result keeps the full total, not the reduced
        /// one. Returns null when none of the four matches.
        /// </summary>
        private SmartScanResult verifyHotel(SmartScanResult obsarioResult, SmartScanResult pythonResult, decimal hotelTaxAmount)
        {
            var obsarioTaxes = obsarioResult.Taxes;
            var pythonTaxes = pythonResult.Taxes;
            decimal obsarioTtc = obsarioResult.AmountTTC;
            decimal pythonTtc = pythonResult.AmountTTC;
            var result = new SmartScanResult();

            // For example, a total of 112.50 with 2.50 hotel tax tests 110.00. A 10% tax of 10.00
            // rebuilds to 110.00 within 0.06, which is a match.
            var obsarioTtcTest = obsarioTtc - hotelTaxAmount;
            var pythonTtcTest = pythonTtc - hotelTaxAmount;

            if (matchesTaxWithTtc(obsarioTaxes, obsarioTtcTest))
            {
                result.AmountTTC = obsarioTtc;
                result.HotelTaxAmount = hotelTaxAmount;
                result.BoxTaxe = obsarioResult.BoxTaxe;
                result.BoxAmount = pythonResult.BoxAmount;
                obsarioTaxes.CopyTo(result.Taxes);
                return result;
            }
            else if (matchesTaxWithTtc(pythonTaxes, pythonTtcTest))
            {
                result.AmountTTC = pythonTtc;
                result.HotelTaxAmount = hotelTaxAmount;
                result.BoxTaxe = pythonResult.BoxTaxe;
                result.BoxAmount = obsarioResult.BoxAmount;
                pythonTaxes.CopyTo(result.Taxes);
                return result;
            }
            else if (matchesTaxWithTtc(pythonTaxes, obsarioTtcTest))
            {
                result.AmountTTC = obsarioTtc;
                result.HotelTaxAmount = hotelTaxAmount;
                result.BoxTaxe = pythonResult.BoxTaxe;
                result.BoxAmount = obsarioResult.BoxAmount;
                pythonTaxes.CopyTo(result.Taxes);
                return result;
            }
            else if (matchesTaxWithTtc(obsarioTaxes, pythonTtcTest))
            {
                result.AmountTTC = pythonTtc;
                result.HotelTaxAmount = hotelTaxAmount;
                result.BoxTaxe = obsarioResult.BoxTaxe;
                result.BoxAmount = pythonResult.BoxAmount;
                obsarioTaxes.CopyTo(result.Taxes);
                return result;
            }
            return null;
        }

        #region Implementation
        /// <summary>
        /// Supplies the culture, request date, currencies and tax rates used for every deduction.
        /// </summary>
        protected abstract SmartScanOption OnRequestOptions();
        
        /// <summary>
        /// Maps a culture code to its settings JSON. A "*" entry serves as the fallback for
        /// cultures that are not listed.
        /// </summary>
        protected abstract Dictionary<string, string> OnRequestCultureSettings();
        #endregion Implementation
    }
}
