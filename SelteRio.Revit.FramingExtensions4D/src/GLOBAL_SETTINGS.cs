namespace SelteRio.Revit.FramingExtensions4D
{
    /// <summary>
    /// The user's settings that the tools read; set when the settings are loaded.
    /// </summary>
    public static class GLOBAL_SETTINGS
    {
        public static UserProficiencyLevel UserProficiencySmartDimensions { get; set; } = UserProficiencyLevel.Beginner;
    }
}
