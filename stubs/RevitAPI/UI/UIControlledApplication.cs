// Stand-in of the host API's UIControlledApplication: the application handed to an add-in at
// start-up, here only with its ControlledApplication.
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.UI
{
    public class UIControlledApplication
    {
        public ControlledApplication ControlledApplication { get; } = new ControlledApplication();
    }
}
