using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace SelteRio.ElementExtentions
{
    /// <summary>
    /// The document a tool works on, with the UI document it is open in.
    /// </summary>
    public class DocumentContainer
    {
        public DocumentContainer(UIDocument uiDocument)
        {
            ActiveUiDocument = uiDocument;
        }

        public UIDocument ActiveUiDocument { get; }

        public Document Doc => ActiveUiDocument.Document;
    }
}
