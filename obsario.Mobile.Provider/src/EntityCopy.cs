/*
 * Copies public, same-named scalar properties from one object to another by reflection. It is used
 * between database rows and models in both directions. The property pairs for each runtime source
 * and target type pair are computed once and cached. Each copied value goes through tryConvert,
 * which handles nullable, enum and text differences. Any value that cannot be converted is skipped
 * and the target keeps its current value.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Copies the same-named properties of an entity to a model (or back) for the pairs SourceMapper
	/// has no method for. Nullable, enum and enum-as-text differences are converted; other type
	/// differences are left out.
	/// </summary>
	internal static class EntityCopy
	{
		/// <summary>
		/// Cache of matched property pairs, keyed by (source type, target type). It is concurrent,
		/// so several threads may fill it at once.
		/// </summary>
		static readonly ConcurrentDictionary<(Type, Type), List<(PropertyInfo From, PropertyInfo To)>> pairs = new();

		public static T CopyTo<T>(this object source) where T : new()
		{
			// A null source yields default(T), which is null for reference types, instead of an
			// empty object.
			if (source == null)
				return default(T);
			var target = new T();
			CopyInto(source, target);
			return target;
		}

		public static List<T> CopyAllTo<T>(this IEnumerable<object> sources) where T : new()
		{
			// Each element is copied by its own runtime type, so mixed element types use their own
			// cached pairs.
			return sources.Select(s => s.CopyTo<T>()).ToList();
		}

		public static void CopyInto(object source, object target)
		{
			// The runtime types are used, not the declared ones. A derived entity therefore also
			// copies the properties it adds.
			foreach (var (from, to) in pairs.GetOrAdd((source.GetType(), target.GetType()), k => propertyPairs(k.Item1, k.Item2)))
			{
				object value = from.GetValue(source);
				// Values that fail conversion are skipped silently, so the target keeps whatever
				// it held before.
				if (tryConvert(value, to.PropertyType, out var converted))
					to.SetValue(target, converted);
			}
		}

		static List<(PropertyInfo, PropertyInfo)> propertyPairs(Type source, Type target)
		{
			// Target names are matched ignoring case. When two writable properties differ only by
			// case, the first one found wins. Indexers are excluded.
			var targets = target.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
				.GroupBy(p => p.Name, StringComparer.OrdinalIgnoreCase)
				.ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
			var result = new List<(PropertyInfo, PropertyInfo)>();
			foreach (var p in source.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
			{
				// A pair is kept only when both sides are scalar. Collections and nested objects
				// are never copied.
				if (targets.TryGetValue(p.Name, out var t) && isScalar(p.PropertyType) && isScalar(t.PropertyType))
					result.Add((p, t));
			}
			return result;
		}

		static bool isScalar(Type type)
		{
			// Nullable types are judged by their underlying type, so int? counts as scalar like
			// int.
			type = Nullable.GetUnderlyingType(type) ?? type;
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(TimeSpan) || type == typeof(DateTimeOffset);
		}

		static bool tryConvert(object value, Type targetType, out object result)
		{
			result = null;
			var underlying = Nullable.GetUnderlyingType(targetType);
			// A null value is accepted only for reference or nullable targets. For a non-nullable
			// value type it returns false and the target keeps its value.
			if (value == null)
				return !targetType.IsValueType || underlying != null;
			var type = underlying ?? targetType;
			// The exact type or a compatible one is passed through unchanged, for example an int
			// into an int? property.
			if (type.IsInstanceOfType(value))
			{
				result = value;
				return true;
			}
			try
			{
				if (type.IsEnum)
				{
					if (value is string text)
					{
						// Enum names are parsed ignoring case. Unknown text returns false.
						if (!Enum.TryParse(type, text, true, out result))
							return false;
					}
					else
						result = Enum.ToObject(type, Convert.ChangeType(value, Enum.GetUnderlyingType(type)));
					return true;
				}
				if (type == typeof(string))
				{
					// Any scalar can go to text. An enum becomes its member name.
					result = value.ToString();
					return true;
				}
				if (value is Enum)
					value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
				{
					result = Convert.ChangeType(value, type);
					return true;
				}
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
			{
			}
			// Reached when no rule applies or a listed conversion exception was caught.
			return false;
		}
	}
}
