using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Services.Search
{
    public static class ExtractFrameRelatedDataFromElement
    {
        /// <summary>
        /// Text parameter of a framing member: the UniqueId of the host it frames.
        /// </summary>
        public const string FrameHostParameterName = "Frame Host";

        /// <summary>
        /// Text parameter of a framed host: its TotalFrame as XML.
        /// </summary>
        public const string FrameDataParameterName = "Frame Data";

        /// <summary>
        /// The frame of the host that the stud frames, read from the host in the document (the
        /// stud's own when none is given); null when the stud names no host or the host keeps no frame.
        /// </summary>
        public static TotalFrame GetFrameFromStud(Element stud, Document doc)
        {
            doc ??= stud.Document;
            string hostUid = stud.LookupParameter(FrameHostParameterName)?.AsString();
            if (string.IsNullOrWhiteSpace(hostUid))
                return null;
            string frameXml = doc.GetElement(hostUid)?.LookupParameter(FrameDataParameterName)?.AsString();
            if (string.IsNullOrWhiteSpace(frameXml))
                return null;
            using var reader = new StringReader(frameXml);
            return (TotalFrame)new XmlSerializer(typeof(TotalFrame)).Deserialize(reader);
        }
    }
}
