/*
 * Tests ViewConfigItem.SetViewName. It renames a view and reports success. When the name is taken
 * and retry is allowed, it falls back to a numbered name. A rename that throws is reported as
 * false.
 */
using System;
using Autodesk.Revit.DB;
using SelteRio.Revit.FramingExtensions4D.Classes.WorkShop;
using Xunit;

namespace SelteRio.Tests.FramingExtensions;

public class ViewConfigItemTests
{
    /// <summary>
    /// With "Section" and "Section 3" taken, both "Section" and "Section 3" retry to "Section 1".
    /// Without a retry, a taken name fails and the view keeps no name.
    /// </summary>
    [Theory]
    [InlineData("Plan", false, true, "Plan")]
    [InlineData("Section", true, true, "Section 1")]
    [InlineData("Section 3", true, true, "Section 1")]
    [InlineData("Section", false, false, null)]
    public void NamesTheViewOrRetriesWithANumber(string name, bool retry, bool expected, string expectedName)
    {
        var doc = new Document();
        // These two existing views occupy the names the retry rows must avoid.
        doc.Add(new View()).Name = "Section";
        doc.Add(new View()).Name = "Section 3";
        var view = doc.Add(new View());

        Assert.Equal(expected, new ViewConfigItem().SetViewName(view, name, "", retry));
        Assert.Equal(expectedName, view.Name);
    }

    [Fact]
    public void ARenameThatThrowsIsNoSuccess()
    {
        var view = new Document().Add(new ReadOnlyView());

        // The setter's exception is absorbed and turned into a false result.
        Assert.False(new ViewConfigItem().SetViewName(view, "Plan", "", false, false));
    }

    private class ReadOnlyView : View
    {
        /// <summary>
        /// Any rename throws, standing in for a document that refuses changes.
        /// </summary>
        public override string Name { get => base.Name; set => throw new InvalidOperationException("The document is read-only."); }
    }
}
