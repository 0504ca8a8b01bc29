using System.Collections.Generic;
using System.Linq;

using obsario.Model.Models;

using Newtonsoft.Json;

namespace obsario.Mobile.Core.Services
{
    /// <summary>
    /// Implémentation d'un service de gestion des infos relative aux comptes disponibles.
    /// </summary>
    public class AvailableAccountService : IAvailableAccountService
    {
        /// <summary>
        /// Retourne le compte réel.
        /// </summary>
        /// <returns>Utilisateur réel.</returns>
        public AvailableAccount GetRealUser()
        {
            // The accounts list is kept as JSON in settings; a blank value means no accounts are
            // stored.
            var jsonAvailableAccounts = AppSettings.AvailableAccounts;
            // Blank settings are skipped so deserialization is never attempted on an empty string.
            var availableAccounts = string.IsNullOrWhiteSpace(jsonAvailableAccounts) ? null : JsonConvert.DeserializeObject<List<AvailableAccount>>(jsonAvailableAccounts);

            if (availableAccounts == null)
            {
                return null;
            }

            // Returns null when no stored account has the real user id, even if the list is not
            // empty.
            return availableAccounts.FirstOrDefault(u => u.UserID == AppSettings.RealUserID);
        }

        /// <summary>
        /// Est-ce que l'on s'est connecté à la place d'un autre utilisateur?
        /// </summary>
        /// <returns>Vrai s'il s'est connecté à la place d'un autre utilisateur. Faux sinon.</returns>
        public bool IsConnectAs()
        {
            // Signed in on behalf of another account means only that the real user id matches a
            // stored account; a missing or blank list gives false.
            return GetRealUser() != null;
        }
    }
}
