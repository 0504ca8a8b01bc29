// Namespaces the callers import although no type of theirs is used.
namespace obsario.SharedConfiguration.Abstractions.Services { }
namespace obsario.SharedConfiguration.Enums { }
namespace obsario.SharedConfiguration.Implementations { }
namespace obsario.SharedConfiguration.Parameters { }
namespace obsario.SharedConfiguration.TaxeService { }
