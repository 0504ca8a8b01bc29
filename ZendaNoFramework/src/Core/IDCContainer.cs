using System;
using System.Collections.Generic;

namespace ZendaNoFramework
{
    public interface IDCObject
    {
        IDCContainer DC { get; set; }
    }

    public interface IDCContainer
    {
        /// <summary>
        /// Starts a registration keyed by T; the implementation is T itself until ImplementedBy or
        /// ConstructedBy says otherwise, and the lifestyle is singleton until LifestylePerCall.
        /// </summary>
        IDCSettings Register<T>();

        /// <summary>
        /// Registers each type under itself.
        /// </summary>
        DCSettingsList RegisterTypes(IEnumerable<Type> types);

        T Resolve<T>();
        object Resolve(Type type);
        bool CanResolve<T>();
        bool CanResolve(Type type);

        /// <summary>
        /// Sets DC on an IDCObject and fills its [InjectField] fields, base classes' and static
        /// ones included.
        /// </summary>
        void PerformInjection(object instance);
    }

    public interface IDCContainerInternal
    {
        DCCoreInstanceCreator InstanceCreator { get; }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class InjectFieldAttribute : Attribute
    {
    }

    public enum InstanceCreatorPriority
    {
        Core,
        Android,
    }

    /// <summary>
    /// Marks an instance creator with the platform it serves.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class RegisterInstanceCreatorAttribute : Attribute
    {
        public InstanceCreatorPriority Priority { get; }

        public RegisterInstanceCreatorAttribute(InstanceCreatorPriority priority)
        {
            Priority = priority;
        }
    }
}
