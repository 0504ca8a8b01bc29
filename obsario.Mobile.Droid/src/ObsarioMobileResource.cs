namespace obsario.Mobile.Droid
{
    /// <summary>
    /// Ids of the shared mobile library's pictures the app draws (the header picture and the
    /// default avatar), apart from the app's own resources.
    /// </summary>
    public static class ObsarioMobileResource
    {
        public static class Drawable
        {
            public const int header_background = 0x7f080101;
            public const int profile_default = 0x7f080102;
        }
    }
}
