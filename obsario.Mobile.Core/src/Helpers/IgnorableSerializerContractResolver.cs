/*
 * Leaves chosen data out of JSON output by marking properties as never serialized. Ignore fills
 * two lookups, one for whole types and one for property names per declaring type. Newtonsoft calls
 * CreateProperty for each member while it builds a type's contract, and CreateProperty checks both
 * lookups there. DefaultContractResolver caches the contracts it builds, so Ignore calls should
 * come before the resolver is first used for a type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace obsario.common
{
    /// <summary>
    /// JSON contract resolver that leaves out whole types, or named properties of a type, from
    /// what is serialized.
    /// </summary>
    public class IgnorableSerializerContractResolver : DefaultContractResolver
    {
        /// <summary>
        /// Types left out entirely; a property is dropped when its type is one of these or derives
        /// from one of them.
        /// </summary>
        private readonly HashSet<Type> ignoredTypes = new HashSet<Type>();
        /// <summary>
        /// Declaring type to the JSON property names dropped from it; repeated Ignore calls for one
        /// type merge into one set, and duplicate names collapse.
        /// </summary>
        private readonly Dictionary<Type, HashSet<string>> ignoredProperties = new Dictionary<Type, HashSet<string>>();

        /// <summary>
        /// Without property names the type itself is left out wherever it appears.
        /// </summary>
        public void Ignore(Type type, params string[] propertyNames)
        {
            // A null or empty name list ignores the type as a whole instead of naming properties.
            if (propertyNames == null || propertyNames.Length == 0)
            {
                ignoredTypes.Add(type);
                return;
            }

            // Reuses the existing set for the type, or creates and stores one.
            if (!ignoredProperties.TryGetValue(type, out var names))
                ignoredProperties[type] = names = new HashSet<string>();

            foreach (var name in propertyNames)
                names.Add(name);
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);

            // PropertyName is the resolved JSON name, so names given to Ignore must match the
            // serialized name. Both checks use IsAssignableFrom: ignoring Stream also drops a
            // MemoryStream-typed property.
            if (isIgnored(property.PropertyType) || isIgnored(property.DeclaringType, property.PropertyName))
                property.ShouldSerialize = _ => false;

            return property;
        }

        private bool isIgnored(Type type)
            => type != null && ignoredTypes.Any(t => t.IsAssignableFrom(type));

        private bool isIgnored(Type declaringType, string propertyName)
            => declaringType != null && ignoredProperties.Any(p => p.Key.IsAssignableFrom(declaringType) && p.Value.Contains(propertyName));
    }
}
