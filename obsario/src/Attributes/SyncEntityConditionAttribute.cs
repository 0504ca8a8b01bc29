using System;

namespace obsario.Attributes
{
    /// <summary>
    /// To indicate whether a operation on a master entity should result in synchronization with
    /// a related dynamic entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class SyncEntityConditionAttribute : Attribute
    {
        /// <summary>
        /// Readonly field holding the where condition passed to the constructor; it is not a
        /// property.
        /// </summary>
        public readonly string condition;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="whereCondition">
        /// A string describing the where condition to with this foreign key must comply to be considered for synchronization.
        /// </param>
        public SyncEntityConditionAttribute(string whereCondition = "")
        {
            condition = whereCondition;
        }
    }
}
