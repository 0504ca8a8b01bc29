// Stands in for MvvmCross.Exceptions.MvxException and MvvmCross.IoC.MvxIoCResolveException.
using System;

namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message) : base(message)
        {
        }

        /// <summary>
        /// The message is kept as is; MvvmCross formats it with arguments.
        /// </summary>
        public MvxException(Exception innerException, string message) : base(message, innerException)
        {
        }
    }
}

namespace MvvmCross.IoC
{
    public class MvxIoCResolveException : MvvmCross.Exceptions.MvxException
    {
        public MvxIoCResolveException(string message) : base(message)
        {
        }
    }
}
