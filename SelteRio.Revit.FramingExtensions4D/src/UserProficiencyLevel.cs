namespace SelteRio.Revit.FramingExtensions4D
{
    /// <summary>
    /// How much of a tool's settings the user is shown: a beginner sees fewer filters.
    /// </summary>
    public enum UserProficiencyLevel
    {
        Beginner,
        Advanced,
    }
}
