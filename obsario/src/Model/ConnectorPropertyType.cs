/*
 * Kinds of connector property: list, choice, password, or key file.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ConnectorPropertyType
    {
        public const string List = "List";
        public const string Choice = "Choice";
        public const string Password = "Password";
        public const string KeyFile = "KeyFile";
    }
}
