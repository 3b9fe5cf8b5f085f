/*
 * Tests the two ways CNC export files get their names from frames. The first names each element
 * through an INameProvider and adds the format's extension. The second builds the name from a
 * parameter naming rule whose parts carry a prefix and a suffix. The rule-based provider remembers
 * the names it has returned, so a repeated name gets a counter until ClearNames is called. That is
 * why most tests build a fresh provider through ByRule, while the numbering test reuses one. The
 * last test pins the order and output of the name prefix providers.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SelteRio.BimCore.Models.NamingPartInfo;
using SelteRio.CncUtils.Model.FileNamimg.Providers;
using SelteRio.CncWood.ExporterConfiguration.FileNamings;
using SelteRio.CncWood.Service.CncDataFormat;
using SelteRio.ElementExtentions;
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig.NamingRules;
using Xunit;
using static SelteRio.Tests.CncWood.TestFrame;

namespace SelteRio.Tests.CncWood;

public class FileNameProviderTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from an empty document.
    /// </summary>
    private readonly Document _doc = new Document();

    /// <summary>
    /// Names an element by its Mark parameter, read as a string, for the by-name-provider tests.
    /// </summary>
    private class MarkNameProvider : INameProvider<Element>
    {
        public string Provide(Element item) => item.LookupParameter("Mark").AsString();
    }

    [Fact]
    public void ByNameProviderNamesOneFrameWithTheFormatsExtension()
    {
        var wall = Wall(_doc, ("Mark", "W1"));

        // The two formats differ only in their extension: lower-case ".btl" against upper-case
        // ".CDT".
        Assert.Equal("W1.btl", FileNameProviderBtl.Create(new MarkNameProvider()).GenerateFileName(new TestFrame(wall)));
        Assert.Equal("W1.CDT", FileNameProviderCdt4.Create(new MarkNameProvider()).GenerateFileName(new TestFrame(wall)));
    }

    [Fact]
    public void ByNameProviderJoinsSeveralFramesDroppingDuplicatesAndNamesAnAssemblyByItself()
    {
        // An assembly with no members and a framing naming category; it is expected to contribute
        // its own Name, "A7", not a Mark value.
        var assembly = AssemblyInstance.Create(_doc, new List<ElementId>(), new ElementId(BuiltInCategory.OST_StructuralFraming));
        assembly.Name = "A7";
        var frames = Of(Wall(_doc, ("Mark", "W1")), assembly, Wall(_doc, ("Mark", "W1")), Wall(_doc, ("Mark", "W2")));

        // Names are joined with underscores in first-seen order, and the second "W1" is dropped:
        // W1, A7, W2.
        Assert.Equal("W1_A7_W2.btl", FileNameProviderBtl.Create(new MarkNameProvider()).GenerateFileName(frames));
    }

    /// <summary>
    /// The Level part is wrapped as "L" + value + "-" and Mark is used bare, so Level "01" and Mark
    /// "W1" give "L01-W1".
    /// </summary>
    private FileNameProviderByNamingRule ByRule() => new FileNameProviderByNamingRule(
        new DocumentContainer(new UIDocument(_doc)), ".btl",
        new NamingRuleByParameter
        {
            PartsWithParam =
            {
                new NamingPartParamInfo { ParameterName = "Level", Prefix = "L", Suffix = "-" },
                new NamingPartParamInfo { ParameterName = "Mark" },
            }
        });

    [Fact]
    public void NamingRuleNamesOneFrameFromItsOwnOrItsTypesParametersElseByCategory()
    {
        // The Level value sits only on the type, so the rule has to fall back from the instance to
        // its type's parameters.
        var type = _doc.Add(new ElementType());
        type.AddParameter(new Parameter("Level", StorageType.String, "01"));
        var wall = Wall(_doc, ("Mark", "W1"));
        wall.SetTypeId(type.Id);

        Assert.Equal("L01-W1.btl", ByRule().GenerateFileName(new TestFrame(wall)));
        // A blank Mark and no Level leave the rule with nothing, and the whole name falls back to
        // the category, "Walls".
        Assert.Equal("Walls.btl", ByRule().GenerateFileName(new TestFrame(Wall(_doc, ("Mark", " ")))));
    }

    [Fact]
    public void NamingRuleJoinsDistinctValuesPerPartOfSeveralFramesAndTakesTheCategoryForAPartWithNone()
    {
        var frames = Of(Wall(_doc, ("Mark", "W1")), Wall(_doc, ("Mark", "W2")), Wall(_doc, ("Mark", "W1")));

        // No frame has a Level, so that part takes the category: "L" + "Walls" + "-". Mark values
        // W1, W2, W1 reduce to the distinct "W1_W2".
        Assert.Equal("LWalls-W1_W2.btl", ByRule().GenerateFileName(frames));
    }

    [Fact]
    public void NamingRuleNumbersARepeatedNameUntilClearNames()
    {
        var provider = ByRule();
        var frame = new TestFrame(Wall(_doc, ("Mark", "W1")));

        // For a single frame, the Level part with no value is left out, giving "W1". Each repeat
        // of an issued name gets the next counter: (1), then (2).
        Assert.Equal(new[] { "W1.btl", "W1(1).btl", "W1(2).btl" },
            new[] { provider.GenerateFileName(frame), provider.GenerateFileName(frame), provider.GenerateFileName(frame) });
        // ClearNames empties the provider's memory of issued names, so numbering starts over at
        // the bare name.
        provider.ClearNames();
        Assert.Equal("W1.btl", provider.GenerateFileName(frame));
    }

    [Fact]
    public void NamePrefixProvidersGiveNothingTheCategoryAndTheProjectNameAndNumber()
    {
        // Project information carrying the built-in PROJECT_NAME and PROJECT_NUMBER parameters
        // that two of the prefix providers read.
        var info = _doc.Add(new ProjectInfo(), BuiltInCategory.OST_ProjectInformation);
        info.AddParameter(new Parameter("Project Name", StorageType.String, "House", BuiltInParameter.PROJECT_NAME));
        info.AddParameter(new Parameter("Project Number", StorageType.String, "P-12", BuiltInParameter.PROJECT_NUMBER));
        var wall = Wall(_doc);

        // Four providers in order: an empty prefix, the element's category, the project name and
        // the project number. The wall itself has no parameters.
        Assert.Equal(new[] { "", "Walls", "House", "P-12" },
            new NamePrefixesProviderCnc().Provide().ConvertAll(p => p.Provide(wall)));
    }
}
