/*
 * Pairs a Revit element with a KeyValue so both travel together as one object with public,
 * writable fields.
 */
using Autodesk.Revit.DB;

namespace SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util {
    public class ElementAndKeyValue {
        public Element Element;
        public SelteRio.ElementExtentions.StorageClasses.KeyValue KeyValue;

        /// <summary>
        /// Stores both arguments as given without null checks, so either field may hold null.
        /// </summary>
        public ElementAndKeyValue(Element element, SelteRio.ElementExtentions.StorageClasses.KeyValue keyValue) {
            Element = element;
            this.KeyValue = keyValue;
        }
    }

}
