/*
 * Sets the localized OCR help title when the screen starts.
 */
using obsario.Mobile.Core.Helpers;

namespace obsario.Mobile.Core.ViewModels
{
    public class OcrHelpViewModel : BaseViewModel
    {
        /// <inheritdoc />
        public override void Start()
        {
            base.Start();

            Title = CoreHelper.MobileStrings("OCR_HELP_TITLE");
        }
    }
}
