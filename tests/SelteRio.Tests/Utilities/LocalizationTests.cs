/*
 * Checks that Localization.GetString looks up codes in the language set through ConfigAppDomain
 * and falls back to the given default or the code itself, and that SmartBrowserMui reads the same
 * table.
 */
using System;
using Ac.Mui;
using SelteRio.SmartBrowser.Mui;
using SelteRio.Utilities.AppDomainUtils;
using Xunit;

namespace SelteRio.Tests.Utilities;

[Collection("AppDomain values")]
public class LocalizationTests : IDisposable
{
    public void Dispose()
    {
        // Clears the language so later tests in the collection get the default.
        ConfigAppDomain.SetValue(ConfigAppDomain.DesiredLanguageDomainKey, null);
    }

    /// <summary>
    /// A found translation beats the default: en maps globalCaptionAll to All even though
    /// Everything is passed. An unknown code returns the default, or the code itself when the
    /// default is null.
    /// </summary>
    [Theory]
    [InlineData("en", "globalCaptionAll", "Everything", "All")]
    [InlineData("en", "noSuchCode", "Fallback", "Fallback")]
    [InlineData("en", "noSuchCode", null, "noSuchCode")]
    [InlineData("de", "globalCaptionAll", "Alle", "Alle")]
    public void CodeIsLookedUpInTheDesiredLanguage(string language, string code, string defaultValue, string expected)
    {
        ConfigAppDomain.SetDesiredLanguage(language);

        Assert.Equal(expected, Localization.GetString(code, defaultValue));
    }

    [Fact]
    public void SmartBrowserGoesThroughTheSharedTable()
    {
        // An unknown code comes back unchanged, as with Localization and a null default.
        Assert.Equal(("Side elements in view", "noSuchCode"),
            (SmartBrowserMui.GetString("labelSideElementsInView"), SmartBrowserMui.GetString("noSuchCode")));
    }
}
