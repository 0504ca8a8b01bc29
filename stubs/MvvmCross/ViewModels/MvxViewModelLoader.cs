// Stands in for MvvmCross.ViewModels.IMvxViewModelLoader and MvxViewModelLoader: builds a view model
// through the IoC container (constructor injection) and runs its creation lifecycle.
using System;
using System.Linq;
using MvvmCross.IoC;
using MvvmCross.Navigation.EventArguments;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs);

        IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        private readonly IMvxIoCProvider _iocProvider;

        public MvxViewModelLoader(IMvxIoCProvider iocProvider)
        {
            _iocProvider = iocProvider;
        }

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest && instanceRequest.ViewModelInstance != null)
            {
                return instanceRequest.ViewModelInstance;
            }

            var viewModel = Create(request.ViewModelType);
            RunLifecycle(viewModel, savedState, () => { });
            return viewModel;
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest && instanceRequest.ViewModelInstance != null)
            {
                return instanceRequest.ViewModelInstance;
            }

            var viewModel = Create(request.ViewModelType);
            if (!(viewModel is IMvxViewModel<TParameter> withParameter))
            {
                throw new MvxIoCResolveException($"{request.ViewModelType.FullName} does not take a parameter of type {typeof(TParameter).FullName}");
            }
            RunLifecycle(viewModel, savedState, () => withParameter.Prepare(param));
            return viewModel;
        }

        private IMvxViewModel Create(Type viewModelType)
        {
            // MvvmCross's loader wraps a failure to construct or initialise the view model in an
            // MvxException naming the type. This loader adds no such wrapping, so the caller gets
            // whatever IoCConstruct or the lifecycle throws.
            if (!(_iocProvider.IoCConstruct(viewModelType) is IMvxViewModel viewModel))
            {
                throw new MvxIoCResolveException($"{viewModelType.FullName} is not a view model");
            }
            return viewModel;
        }

        /// <summary>
        /// Init, saved state, Start, Prepare, Prepare(parameter), then Initialize, whose task the
        /// navigation service waits for.
        /// </summary>
        private static void RunLifecycle(IMvxViewModel viewModel, IMvxBundle savedState, Action prepareWithParameter)
        {
            // A view model's public Init methods come first (with no navigation bundle, those taking no arguments).
            foreach (var init in viewModel.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
                .Where(m => m.Name == "Init" && !m.IsAbstract && m.GetParameters().Length == 0))
            {
                init.Invoke(viewModel, null);
            }
            if (savedState != null)
            {
                viewModel.ReloadState(savedState);
            }
            viewModel.Start();
            viewModel.Prepare();
            prepareWithParameter();

            var initialize = viewModel.Initialize();
            if (viewModel is MvxViewModel mvxViewModel)
            {
                mvxViewModel.InitializeTask = initialize;
            }
        }
    }
}
