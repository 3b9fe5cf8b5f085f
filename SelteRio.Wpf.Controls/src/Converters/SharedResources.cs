using System.Windows;

namespace SelteRio.Wpf.Controls.Converters;

/// <summary>
/// The resources shared by the running application's windows.
/// </summary>
public static class SharedResources
{
    /// <summary>
    /// The application resource under the key, or null when there is none (or no application).
    /// </summary>
    public static object GetResource(string resourceKey)
    {
        return Application.Current?.TryFindResource(resourceKey);
    }
}
