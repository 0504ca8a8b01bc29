// Stands in for MvvmCross.IoC.IMvxIoCProvider: the members the app, its setup and plugins call.
using System;

namespace MvvmCross.IoC
{
    /// <summary>
    /// Declares only part of MvvmCross's interface; members such as CreateChildContainer and
    /// CallbackWhenRegistered are absent.
    /// </summary>
    public interface IMvxIoCProvider
    {
        bool CanResolve<T>() where T : class;

        bool CanResolve(Type type);

        T Resolve<T>() where T : class;

        object Resolve(Type type);

        bool TryResolve<T>(out T resolved) where T : class;

        bool TryResolve(Type type, out object resolved);

        T IoCConstruct<T>() where T : class;

        object IoCConstruct(Type type);

        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;

        void RegisterType(Type fromType, Type toType);

        void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;

        void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;

        void RegisterSingleton(Type interfaceType, object theObject);

        void RegisterSingleton(Type interfaceType, Func<object> theConstructor);

        void LazyConstructAndRegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class;

        void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;

        void ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;
    }
}
