/*
 * Wraps host elements as parsed frames for tests: each TestFrame is both the IParsedHost and, via
 * Frame, its own ICncFrame, and Wall adds a wall-category element with one text parameter per
 * given pair.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using SelteRio.CncWood.Service.Frame.LayeredFrame;
using SelteRio.CncWood.Service.Frame.LayeredFrame.Parsed;

namespace SelteRio.Tests.CncWood;

// The exporter's caller hands in parsed frames; here each one stands for a host element.
internal class TestFrame : IParsedHost, ICncFrame
{
    private readonly Element _host;

    public TestFrame(Element host) { _host = host; }

    public ICncFrame Frame => this;
    public Element GetHostElement() => _host;

    public static List<IParsedHost> Of(params Element[] hosts) => hosts.Select(h => (IParsedHost)new TestFrame(h)).ToList();

    public static Element Wall(Document doc, params (string name, string value)[] parameters)
    {
        var wall = doc.Add(new HostObject(), BuiltInCategory.OST_Walls);
        // A repeated name keeps only its last value, as AddParameter drops any earlier parameter
        // of that name.
        foreach (var (name, value) in parameters)
            wall.AddParameter(new Parameter(name, StorageType.String, value));
        return wall;
    }
}
