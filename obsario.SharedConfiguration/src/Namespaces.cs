// Namespaces the callers import although no type of theirs is used; a namespace reaches another
// assembly only through a type in it.
namespace obsario.SharedConfiguration.Abstractions.Services { internal static class Namespace { } }
namespace obsario.SharedConfiguration.Enums { internal static class Namespace { } }
namespace obsario.SharedConfiguration.Implementations { internal static class Namespace { } }
namespace obsario.SharedConfiguration.Parameters { internal static class Namespace { } }
namespace obsario.SharedConfiguration.TaxeService { internal static class Namespace { } }
