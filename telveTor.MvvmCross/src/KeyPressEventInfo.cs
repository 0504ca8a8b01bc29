/*
 * Carries one key press: the typed character, current text, selection bounds and a cancel flag.
 */
namespace telveTor.MvvmCross
{
    public class KeyPressEventInfo
    {
        public string InputChar { get; set; }
        public string Text { get; set; }
        public int SelStart { get; set; }
        public int SelEnd { get; set; }
        public bool Canceled { get; set; }
    }
}
