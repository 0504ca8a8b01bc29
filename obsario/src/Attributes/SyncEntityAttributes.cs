using System;

namespace obsario.Attributes
{
    /// <summary>
    /// Marks a model class as a synchronised entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class SyncEntityAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property as a synchronised column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SyncEntityFieldAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property as a foreign key to another synchronised entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SyncEntityReferenceAttribute : Attribute
    {
        public Type ReferencedType { get; }

        public SyncEntityReferenceAttribute(Type referencedType)
        {
            ReferencedType = referencedType;
        }
    }

    /// <summary>
    /// Marks a property as (part of) the identifier of a synchronised entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SyncEntityIdentifierAttribute : Attribute
    {
        public bool DefaultDisabled { get; set; }
    }

    /// <summary>
    /// SQL condition selecting the rows of an entity sent in the initial database.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class SyncInitialConditionAttribute : Attribute
    {
        public string Condition { get; }

        public SyncInitialConditionAttribute(string condition)
        {
            Condition = condition;
        }
    }

    /// <summary>
    /// SQL condition selecting the rows of an entity sent back by a synchronisation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class SyncResultConditionAttribute : Attribute
    {
        public string Condition { get; }

        public SyncResultConditionAttribute(string condition)
        {
            Condition = condition;
        }
    }

    /// <summary>
    /// Declares an entity whose rows follow this one's.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class RegisterDependantEntityAttribute : Attribute
    {
        public Type DependantType { get; }

        public RegisterDependantEntityAttribute(Type dependantType)
        {
            DependantType = dependantType;
        }
    }
}
