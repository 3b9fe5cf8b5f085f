// Stand-in of the host API's ProjectInfo: the project information element of a document
// (its name and number are the PROJECT_NAME and PROJECT_NUMBER parameters).
namespace Autodesk.Revit.DB
{
    public class ProjectInfo : Element { }
}
