using System.Linq;
using obsario.Services;

namespace obsario.Model
{
    /// <summary>
    /// How users and vehicles are named, and amounts written, on screens, mails and PDFs.
    /// </summary>
    public static class ModelExtensions
    {
        /// <summary>
        /// "FirstName LastName"; the mail when the user has no name.
        /// </summary>
        public static string DisplayName(this UserModel user)
        {
            var name = string.Join(" ", new[] { user.FirstName, user.LastName }.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
            return string.IsNullOrEmpty(name) ? user.Mail : name;
        }

        /// <summary>
        /// "Make Model - Registration", leaving out the parts not filled.
        /// </summary>
        public static string DisplayName(this VehiculeModel vehicle)
        {
            var name = string.Join(" ", new[] { vehicle.Marque, vehicle.Modele }.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
            if (string.IsNullOrWhiteSpace(vehicle.Immatriculation))
            {
                return name;
            }

            return string.IsNullOrEmpty(name) ? vehicle.Immatriculation.Trim() : name + " - " + vehicle.Immatriculation.Trim();
        }

        /// <summary>
        /// The amount written with the currency placed the way the user chose.
        /// </summary>
        public static string Amount(this UserModel user, IDependencyResolverService dependencyResolver, decimal? amount, string currency)
            => dependencyResolver.Resolve<In2fContext>().FormatAmount(user, amount, currency);
    }
}
