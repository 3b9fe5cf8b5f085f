/*
 * Checks ConfigAppDomain, a process-wide store of keyed values. It covers defaults for unset keys,
 * what InitAppDomain writes, the fallback for a blank language, how sub-product values select the
 * CLT and documentation variants, and how a component's AppGuid picks its help address. Dispose
 * clears every key the tests set, so each test in the shared collection starts from unset values.
 */
using System;
using Ac.Products;
using SelteRio.ProgressBar;
using SelteRio.Utilities.AppDomainUtils;
using Xunit;

namespace SelteRio.Tests.Utilities;

[Collection("AppDomain values")]
public class ConfigAppDomainTests : IDisposable
{
    /// <summary>
    /// Setting a key to null clears it. Any new key a test sets has to be added here, or later
    /// tests see the leftover value.
    /// </summary>
    public void Dispose()
    {
        foreach (var key in new[] { "ApplicationData_ProductH8", "ApplicationData_SubProductH8", "ApplicationData_SubProductH8CLT",
                     "PelreLiaRevitBidExtentionsH8.LocalizationLanguage", "PelreLiaRevitBidExtentionsH8.HelpURL",
                     "PelreLiaRevitBidExtentionsH8.ActiveFunction", "PelreLiaRevitBidExtentionsH8.ComponentDisplayName",
                     ConfigAppDomain.DesiredLanguageDomainKey, "guid1HelpUrl" })
            ConfigAppDomain.SetValue(key, null);
    }

    [Fact]
    public void UnsetValuesGiveTheirDefaults()
    {
        // An unset key gives the caller's fallback, and each named getter has its own default; the
        // help address defaults to an empty string.
        Assert.Equal("fallback", ConfigAppDomain.GetValue("SelteRioTests.Unset", "fallback"));
        Assert.Equal("en", ConfigAppDomain.GetDesiredLanguage());
        Assert.Equal("tools4revit", ConfigAppDomain.GetComponentName());
        Assert.Equal("TOOLS 4 BIM", ConfigAppDomain.GetPanelNameBySmartDock());
        Assert.Equal("", ConfigAppDomain.GetHelpUrl());
    }

    [Fact]
    public void InitAppDomainSetsTheValuesItIsHanded()
    {
        // Set beforehand, so the empty result below shows that InitAppDomain resets the active
        // function.
        ConfigAppDomain.SetActiveFunction("Export");

        // Besides storing product, sub-product, help URL and display name, the call hides the
        // progress cancel button.
        ConfigAppDomain.InitAppDomain("de", "Product", "Sub", "https://help", "Display");

        Assert.Equal(("Product", "Sub"), (ConfigAppDomain.GetValue("ApplicationData_ProductH8", ""), ConfigAppDomain.GetValue("ApplicationData_SubProductH8", "")));
        Assert.Equal(("https://help", "Display", ""), (ConfigAppDomain.GetHelpUrl(), ConfigAppDomain.GetComponentDisplayName(), ConfigAppDomain.GetActiveFunction()));
        Assert.True(Progress.IsCancelButtonHidden);
    }

    [Theory]
    [InlineData("fr", "fr")]
    [InlineData(" ", "en")]
    public void DesiredLanguageIsNeverBlank(string language, string expected)
    {
        ConfigAppDomain.SetDesiredLanguage(language);

        Assert.Equal(expected, ConfigAppDomain.GetDesiredLanguage());
    }

    /// <summary>
    /// CLT and OAK count as CLT. Documentation comes either from the sub-product or from the
    /// separate CLT key, as row four shows with FRAMING plus DOCUMENTATION. The combined check is
    /// their OR.
    /// </summary>
    [Theory]
    [InlineData("CLT", null, true, false)]
    [InlineData("OAK", null, true, false)]
    [InlineData("DOCUMENTATION", null, false, true)]
    [InlineData("FRAMING", "DOCUMENTATION", false, true)]
    [InlineData("FRAMING", null, false, false)]
    public void ProductVariantFollowsTheSubProduct(string subProduct, string subProductClt, bool clt, bool documentation)
    {
        ConfigAppDomain.SetValue("ApplicationData_SubProductH8", subProduct);
        ConfigAppDomain.SetValue("ApplicationData_SubProductH8CLT", subProductClt);

        Assert.Equal((clt, documentation, clt || documentation),
            (ConfigAppDomain.IsWoodFramingClt(), ConfigAppDomain.IsSmartDocumentation(), ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation()));
    }

    [Theory]
    [InlineData("guid1", "https://help/guid1")]
    [InlineData("guid2", "")]
    public void HelpAddressIsReadByTheComponentsAppGuid(string appGuid, string expected)
    {
        // Help addresses are stored under the app guid followed by HelpUrl. So guid1 finds its
        // value, while guid2 has no key and gives an empty string.
        ConfigAppDomain.SetValue("guid1HelpUrl", "https://help/guid1");
        var component = new Component();
        component.Parameters.Add(new ComponentParameter { Key = "AppGuid", Value = appGuid });

        Assert.Equal(expected, ConfigAppDomain.GetHelpAdress(component));
    }
}
