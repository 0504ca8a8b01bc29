// Stands in for MvvmCross.ViewModels.MvxViewModelRequest and MvxViewModelInstanceRequest: what the
// navigation service hands to the view dispatcher to show.
using System;
using System.Collections.Generic;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// Unlike MvvmCross's request, this one has no ParameterValues: only the type and the
    /// presentation values travel with it.
    /// </summary>
    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; set; }

        public IDictionary<string, string> PresentationValues { get; set; }
    }

    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(Type viewModelType) : base(viewModelType)
        {
        }

        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance) : base(viewModelInstance.GetType())
        {
            ViewModelInstance = viewModelInstance;
        }

        public IMvxViewModel ViewModelInstance { get; set; }
    }
}
