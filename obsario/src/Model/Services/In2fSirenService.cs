/*
 * Asynchronously looks up a siren or siret string, each returning a SirenResult.
 */
using System.Threading.Tasks;
using obsario.Model.Models;

namespace obsario.Model.Services;

public interface In2fSirenService
{
    Task<SirenResult> GetSiren(string siren);

    Task<SirenResult> GetSiret(string siret);
}
