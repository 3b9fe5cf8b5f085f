namespace SelteRio.Wpf.Preload
{
    /// <summary>
    /// Views call Load before InitializeComponent. The host loads an add-in's assemblies only when
    /// code first uses them, and the XAML parser does not ask for them by itself; calling into this
    /// assembly loads it, so the controls the views' XAML names from it (XamlImage) resolve.
    /// </summary>
    public static class Preloader
    {
        public static void Load()
        {
        }
    }
}
