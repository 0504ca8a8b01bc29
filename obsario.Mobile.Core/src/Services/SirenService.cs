using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.Services;

namespace obsario.Mobile.Core.Services
{
    /// <summary>
    /// French company numbers checked on the device: a SIREN is 9 digits and a SIRET 14 (SIREN +
    /// establishment number), both with a Luhn check digit. A number failing the check gives null.
    /// </summary>
    public class SirenService : In2fSirenService
    {
        public Task<SirenResult> GetSiren(string siren)
        {
            string digits = normalize(siren);
            if (digits.Length != 9 || !isLuhnValid(digits))
                return Task.FromResult<SirenResult>(null);

            return Task.FromResult(new SirenResult { Siren = digits });
        }

        public Task<SirenResult> GetSiret(string siret)
        {
            string digits = normalize(siret);
            if (digits.Length != 14 || !isLuhnValid(digits))
                return Task.FromResult<SirenResult>(null);

            return Task.FromResult(new SirenResult { Siren = digits.Substring(0, 9), Siret = digits });
        }

        private static string normalize(string value)
            => new string((value ?? string.Empty).Where(c => !char.IsWhiteSpace(c)).ToArray());

        private static bool isLuhnValid(string digits)
        {
            if (!digits.All(char.IsDigit))
                return false;

            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                int d = digits[digits.Length - 1 - i] - '0';
                if (i % 2 == 1)
                {
                    d *= 2;
                    if (d > 9) d -= 9;
                }
                sum += d;
            }
            return sum % 10 == 0;
        }
    }
}
