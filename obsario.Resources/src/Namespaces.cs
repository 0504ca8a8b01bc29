// Namespaces the callers import although no type of theirs is used; a namespace reaches another
// assembly only through a type in it.
namespace obsario.Resources.Databinding.RefBase { internal static class Namespace { } }
namespace obsario.Resources.Databinding.RefEntite { internal static class Namespace { } }
namespace obsario.Resources.Registrable { internal static class Namespace { } }
namespace obsario.Resources.Resources { internal static class Namespace { } }
namespace obsario.Resources.Services { internal static class Namespace { } }
