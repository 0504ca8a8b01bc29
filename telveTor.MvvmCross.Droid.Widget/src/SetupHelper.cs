using Android.Views;
using MvvmCross.Binding.Bindings.Target.Construction;
using telveTor.MvvmCross.Droid.Bindings;

namespace telveTor.MvvmCross.Droid
{
    /// <summary>
    /// The library's custom bindings, for an Android setup's FillTargetFactories.
    /// </summary>
    public static class SetupHelper
    {
        public static void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("ErrorMessage", view => new ErrorMessageBinding(view)));
        }
    }
}

namespace telveTor.Mvx
{
    // The namespace of the library's MvvmCross extensions; the app imports it without using one
    // of its types, and C# needs a type for the namespace to exist.
    internal static class NamespaceAnchor
    {
    }
}
