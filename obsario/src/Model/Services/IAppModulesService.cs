/*
 * Looks up one AppModule from its AppModules enum identifier.
 */
namespace obsario.Model.Services;

public interface IAppModulesService
{
    AppModule Get(AppModules id);
}
