/*
 * Markup extension that looks up a shared resource by key while XAML loads; the key comes from the
 * constructor argument or the property.
 */
using System;
using System.Windows.Markup;

namespace SelteRio.Wpf.Controls.Converters;

public class ResourceProviderExtension : MarkupExtension
{
    public string ResourceKey { get; set; }

    public ResourceProviderExtension()
    {

    }

    public ResourceProviderExtension(string resourceKey)
    {
        ResourceKey = resourceKey;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // A null or empty key throws during markup load instead of reaching the lookup.
        if (string.IsNullOrEmpty(ResourceKey))
        {
            throw new ArgumentNullException("ResourceKey");
        }

        return SharedResources.GetResource(ResourceKey);
    }
}
