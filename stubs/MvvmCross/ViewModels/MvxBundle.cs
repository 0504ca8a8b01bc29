// Stands in for MvvmCross.ViewModels.IMvxBundle and MvxBundle: the string dictionary a view model's
// state is saved to and reloaded from.
using System.Collections.Generic;

namespace MvvmCross.ViewModels
{
    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle(IDictionary<string, string> data = null)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }
    }
}
