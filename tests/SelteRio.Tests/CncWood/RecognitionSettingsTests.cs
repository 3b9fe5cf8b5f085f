/*
 * Tests the repository for frame structure recognition settings. A missing file yields defaults
 * and is not created. On load, blank or missing values are repaired and the version is raised to
 * 1.0.0.0. The file is rewritten only when the stored version is older or unreadable.
 */
using System.IO;
using SelteRio.CncWood;
using SelteRio.CncWood.ExporterConfiguration.ByAssemblyStructure;
using Xunit;

namespace SelteRio.Tests.CncWood;

[Collection("AppDomain values")]
public class RecognitionSettingsTests : AppDataFolder
{
    /// <summary>
    /// The settings file lives in the active configurations location.
    /// </summary>
    private static string FilePath => Path.Combine(Core.GetActiveConfigurationsLocation(), "FrameStructRecognitionConfig.xml");

    [Fact]
    public void MissingFileGivesTheDefaultsWithoutWritingIt()
    {
        var settings = CncFrameStructureRecognitionDto.ConstructRepository().Load();

        Assert.Equal("CNC Module", settings.MemberModuleGroupParameter);
        // PlateStudParameterValues returns the plate values followed by the stud values.
        Assert.Equal(new[] { "Plate", "Stud" }, settings.MemberTypeRecognitionSettings.PlateStudParameterValues());
        Assert.False(File.Exists(FilePath));
    }

    [Theory]
    [InlineData("0.9", true)]
    [InlineData("1.0.0.0", false)]
    [InlineData("no version", true)]
    public void LoadedSettingsAreRepairedAndOlderOnesResaved(string version, bool resaved)
    {
        var repository = CncFrameStructureRecognitionDto.ConstructRepository();
        var saved = CncFrameStructureRecognitionDto.Init();
        saved.VersionString = version;
        // A blank exclude name, an empty stud list and missing layer settings are all expected to
        // be repaired on load. The custom type parameter name "Kind" must survive.
        saved.MemberExcludeParameter = " ";
        saved.MemberTypeRecognitionSettings.MemberTypeParameterName = "Kind";
        saved.MemberTypeRecognitionSettings.StudParameterValues = new();
        saved.MemberLayerRecognitionSettings = null;
        repository.Save(saved);
        var written = File.ReadAllText(FilePath);

        var loaded = repository.Load();

        Assert.Equal("1.0.0.0", loaded.VersionString);
        Assert.Equal("CNC Exclude", loaded.MemberExcludeParameter);
        Assert.Equal("Kind", loaded.MemberTypeRecognitionSettings.MemberTypeParameterName);
        Assert.Equal(new[] { "Stud" }, loaded.MemberTypeRecognitionSettings.StudParameterValues);
        Assert.Equal("Element Layer Index", loaded.MemberLayerRecognitionSettings.MemberLayerParameterName);
        Assert.Equal(resaved, File.ReadAllText(FilePath) != written);
        // After one repairing load, a second load finds nothing more to resave.
        Assert.False(repository.Load().ResaveRequired);
    }
}
