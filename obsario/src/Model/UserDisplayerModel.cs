/*
 * Holds a user's first and last name, avatar id and mail for display.
 */
namespace obsario.Model
{
    public class UserDisplayerModel
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string AvatarID { get; set; }

        public string Mail { get; set; }
    }
}
