/*
 * Holds one status option in a filter list with its name and checked state, and tells its owner
 * through OnCheckChange when the state changes.
 */
using obsario.Model;
using System;

namespace obsario.Mobile.Core.ViewModels.Main
{
    public class StatusFilter : MvvmCross.ViewModels.MvxViewModel
    {
        internal StatusModel _status;
        public string Name { get; set; }
        internal Action OnCheckChange;
        internal bool _checked;

        public bool Checked
        {
            get => _checked;
            set
            {
                // Setting the same value returns early, so OnCheckChange runs only on real
                // changes.
                if (_checked == value) { return; }
                _checked = value;
                RaisePropertyChanged(() => Checked);
                OnCheckChange.Invoke();
            }
        }
    }
}
