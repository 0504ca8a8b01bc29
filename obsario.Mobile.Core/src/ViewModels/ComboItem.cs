using MvvmCross.ViewModels;

namespace obsario.Mobile.Core.ViewModels
{
    /// <summary>
    /// One entry of a drop-down list on a screen: the shown title and the ID or unique ID of the
    /// item it stands for.
    /// </summary>
    public class ComboItem : MvxNotifyPropertyChanged
    {
        public int ID { get; set; }

        public string UniqueID { get; set; }

        public string Title { get; set; }

        public override string ToString() => Title;
    }
}
