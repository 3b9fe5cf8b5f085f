/*
 * Tests BraceGroupElementSelectionFilter, which wraps another selection filter. It accepts an
 * element only when the inner filter allows it and the element is listed in a bracing group
 * segment. That segment list is read from the frame data stored as XML on the element's host wall.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses;
using SelteRio.Revit.FramingExtensions4D.Classes.Framing.Bracing.BraceGroups.Modify;
using SelteRio.Revit.FramingExtensions4D.Classes.Services.Search;
using Xunit;

namespace SelteRio.Tests.FramingExtensions;

public class BraceGroupElementSelectionFilterTests
{
    private class StudFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem) => elem.Category?.BuiltInCategory == BuiltInCategory.OST_StructuralFraming;
        public bool AllowReference(Reference reference, XYZ position) => false;
    }

    /// <summary>
    /// A member is tied to its host by storing the host's UniqueId in the frame host parameter.
    /// </summary>
    private static Element AddMember(Document doc, BuiltInCategory category, Wall host)
    {
        var member = doc.Add(new Element(), category);
        member.AddParameter(new Parameter(ExtractFrameRelatedDataFromElement.FrameHostParameterName, StorageType.String, host.UniqueId));
        return member;
    }

    [Fact]
    public void PicksOnlyTheBracedStud()
    {
        var doc = new Document();
        var wall = doc.Add(new Wall(), BuiltInCategory.OST_Walls);
        var braced = AddMember(doc, BuiltInCategory.OST_StructuralFraming, wall);
        // A second stud on the same wall is not in any brace group and must be refused.
        AddMember(doc, BuiltInCategory.OST_StructuralFraming, wall);
        // The column is listed in the brace group but refused by the inner StudFilter, so both
        // conditions must hold.
        var column = AddMember(doc, BuiltInCategory.OST_StructuralColumns, wall);
        var frame = new TotalFrame { CommonWallFrameInfo = new CommonWallFrameInfo() };
        frame.BracingGroupSegments.Add(new BracingGroupSegment { BeamUids = { braced.UniqueId, column.UniqueId } });
        var xml = new StringWriter();
        // The frame is serialized with XmlSerializer and stored in the frame data parameter, which
        // the filter reads back.
        new XmlSerializer(typeof(TotalFrame)).Serialize(xml, frame);
        wall.AddParameter(new Parameter(ExtractFrameRelatedDataFromElement.FrameDataParameterName, StorageType.String, xml.ToString()));

        var picked = new UIDocument(doc).Selection.PickObjects(ObjectType.Element, new BraceGroupElementSelectionFilter(new StudFilter()));

        Assert.Equal(new[] { braced.Id }, picked.Select(r => r.ElementId));
    }
}
