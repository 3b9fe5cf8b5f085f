// Does the host's part on the stand-in host (stubs/RevitAPI): opens a document, lets picks run
// through the plug-in's selection filters and commits transactions through its failures
// preprocessor, printing what happened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using SelteRio.CncWood.Service.Frame.CncFrameDataProvider;
using SelteRio.Revit.Extentions.Forms;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses;
using SelteRio.Revit.FramingExtensions4D.Classes.Framing.Bracing.BraceGroups.Modify;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection;
using SelteRio.Revit.FramingExtensions4D.Classes.Services.Search;

// All helpers below add to and read from this one document, and uiDoc's Selection runs the picks
// against it.
var doc = new Document { Title = "Example" };
var uiDoc = new UIDocument(doc);

// Sets the name before adding the element under the category and returns it as the type passed in,
// so callers keep the Wall or FamilyInstance members.
T Add<T>(T element, BuiltInCategory category, string name) where T : Element
{
    element.Name = name;
    return doc.Add(element, category);
}

// A stud is a structural framing instance that stores its wall's UniqueId in the parameter named
// by FrameHostParameterName.
Element Stud(string name, Wall host)
{
    var stud = Add(new FamilyInstance(), BuiltInCategory.OST_StructuralFraming, name);
    stud.AddParameter(new Parameter(ExtractFrameRelatedDataFromElement.FrameHostParameterName, StorageType.String, host.UniqueId));
    return stud;
}

// Two framed walls, each in a framing assembly with its studs; one stud of each wall is in a
// bracing group of that wall's frame. A third assembly holds two walls.
var walls = new List<Wall>();
// Each pass makes a wall with two studs, and only the braced stud's UniqueId goes into the bracing
// group segment, so the two studs differ only in that membership.
foreach (var wallName in new[] { "Wall A", "Wall B" })
{
    var wall = Add(new Wall(), BuiltInCategory.OST_Walls, wallName);
    var braced = Stud(wallName + " braced stud", wall);
    var unbraced = Stud(wallName + " stud", wall);
    var frame = new TotalFrame { CommonWallFrameInfo = new CommonWallFrameInfo() };
    frame.BracingGroupSegments.Add(new BracingGroupSegment { BeamUids = { braced.UniqueId } });
    // The frame is stored on the wall as XmlSerializer text of TotalFrame in the frame data
    // parameter.
    var xml = new StringWriter();
    new XmlSerializer(typeof(TotalFrame)).Serialize(xml, frame);
    wall.AddParameter(new Parameter(ExtractFrameRelatedDataFromElement.FrameDataParameterName, StorageType.String, xml.ToString()));
    // The wall and both of its studs go into one assembly.
    AssemblyInstance.Create(doc, new List<ElementId> { wall.Id, braced.Id, unbraced.Id },
        new ElementId(BuiltInCategory.OST_StructuralFraming)).Name = wallName + " assembly";
    walls.Add(wall);
}
// Walls C and D share one assembly and, unlike A and B, carry no frame data parameter and no
// studs.
var wallC = Add(new Wall(), BuiltInCategory.OST_Walls, "Wall C");
var wallD = Add(new Wall(), BuiltInCategory.OST_Walls, "Wall D");
AssemblyInstance.Create(doc, new List<ElementId> { wallC.Id, wallD.Id },
    new ElementId(BuiltInCategory.OST_StructuralFraming)).Name = "Walls C and D assembly";

// Revit's PickObjects throws OperationCanceledException when the pick is cancelled; it is caught
// so that the later picks and commits still run.
void Pick(string title, ISelectionFilter filter)
{
    Console.WriteLine(title);
    try
    {
        foreach (var reference in uiDoc.Selection.PickObjects(ObjectType.Element, filter))
            Console.WriteLine("  accepted: " + doc.GetElement(reference.ElementId).Name);
    }
    catch (Autodesk.Revit.Exceptions.OperationCanceledException)
    {
        Console.WriteLine("  nothing accepted");
    }
}

Pick("Pick through NonWoodFramingFrameInAssemblySelectionFilter:", new NonWoodFramingFrameInAssemblySelectionFilter());
// The brace group filter is built around the host object filter from
// GetHostObjectSelectionFilter(true).
Pick("Pick through BraceGroupElementSelectionFilter:",
    new BraceGroupElementSelectionFilter(FramedHostObjectSelectionManager.GetHostObjectSelectionFilter(true)));

// Each call uses its own transaction. The preprocessor is installed before Start because Revit
// hands failures to it at Commit, and the failure is posted inside the started transaction. The
// status that Commit returns is printed.
void Commit(string title, FailureMessage failure)
{
    var transaction = new Transaction(doc, title);
    transaction.SetFailureHandlingOptions(transaction.GetFailureHandlingOptions()
        .SetFailuresPreprocessor(new CantReplaceWarningSwallower()));
    transaction.Start();
    doc.PostFailure(failure);
    Console.WriteLine($"Transaction \"{title}\" through CantReplaceWarningSwallower: {transaction.Commit()}");
}

// The two commits post a failure of default severity and one of Error severity through the same
// preprocessor, so the two printed statuses show how it treats each.
Commit("Replace with a warning", new FailureMessage(BuiltInFailures.GeneralFailures.DuplicateValue));
Commit("Replace that cannot make the type", new FailureMessage(BuiltInFailures.FamilyFailures.CannotMakeTypeCB, FailureSeverity.Error));
