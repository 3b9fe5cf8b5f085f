/*
 * Tests EndLengthen. Its key/value settings must survive an XML round trip through the base
 * settings type. Moving it to a point with CreateOrSetToPoint must shift its plane while sharing
 * the same settings object.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.Opening;
using SelteRio.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter;
using Xunit;

namespace SelteRio.Tests.FramingExtensions;

public class EndLengthenTests
{
    [Fact]
    public void SettingsSurviveARoundTrip()
    {
        var end = new EndLengthen(XYZ.BasisX, XYZ.Zero);
        end.SetSetting("offset", 2.5);
        end.SetSetting("name", "miter");
        // The serializer is built for the base type, so the round trip has to work through
        // AdditionalSerializableSettingsBase.
        var serializer = new XmlSerializer(typeof(AdditionalSerializableSettingsBase));
        var xml = new StringWriter();
        serializer.Serialize(xml, end.Settings);

        var back = (AdditionalSerializableSettingsBase)serializer.Deserialize(new StringReader(xml.ToString()));

        Assert.Equal(end.Settings.SerializedSettings.Select(s => (s.Key, s.Value)), back.SerializedSettings.Select(s => (s.Key, s.Value)));
        // The first entry, "offset", stores its value as XML text with 2.5 as element content.
        Assert.Contains(">2.5<", back.SerializedSettings[0].Value);
    }

    [Fact]
    public void MovedToAPointKeepsItsSettings()
    {
        var end = new EndLengthen(XYZ.BasisX, XYZ.Zero);
        end.SetSetting("offset", 2.5);

        // Starting from Zero and moving along BasisX by 2 gives the expected origin (2, 0, 0).
        var moved = EndLengthen.CreateOrSetToPoint(end, XYZ.Zero, XYZ.BasisX, 2);

        Assert.True(moved.Plane.Origin.IsAlmostEqualTo(new XYZ(2, 0, 0)));
        // Same instance, not a copy: changes to the original's settings show in the moved one.
        Assert.Same(end.Settings, moved.Settings);
    }
}
