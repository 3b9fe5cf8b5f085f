/*
 * Models one end of a lengthened member as a cutting plane, a lengthening mode and optional
 * serializable settings. The constructors build the plane directly or from a normal and origin,
 * and default the mode to AutoCalculatedFromProfile. CreateOrSetToPoint always returns a new
 * instance and passes on any earlier settings.
 */
using Autodesk.Revit.DB;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.Opening;
using System.Xml.Serialization;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Framing.Update.TopBottomPlates.Services.Miter
{
    public class EndLengthen
    {
        public EndLengthenType LengthenType;

        public readonly Plane Plane;
        public AdditionalSerializableSettingsBase Settings { get; set; }

        public EndLengthen(
            Plane plane,
            EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
        {
            Plane = plane;
            LengthenType = lengthenType;
        }

        public EndLengthen(
            XYZ normal,
            XYZ origin,
            EndLengthenType lengthenType = EndLengthenType.AutoCalculatedFromProfile)
        {
            Plane = Plane.CreateByNormalAndOrigin(normal, origin);
            LengthenType = lengthenType;
        }

        public static EndLengthen CreateOrSetToPoint(
            EndLengthen endLengthen,
            XYZ origin,
            XYZ normal,
            double distance)
        {
            // The origin is moved along the normal, so origin (0,0,0), normal (1,0,0) and distance
            // 2 give a plane through (2,0,0). A null endLengthen leaves Settings null.
            return new EndLengthen(normal, origin + normal * distance, EndLengthenType.ExternallyLengthenedByOtherElements) { Settings = endLengthen?.Settings };
        }
        public void SetSetting<T>(string key, T value)
        {
            // Settings are created only on the first write, so instances that never store a
            // setting keep Settings null.
            Settings ??= new AdditionalSerializableSettingsBase();
            Settings.SetSerializedSetting(key, value);
        }
    }
}
