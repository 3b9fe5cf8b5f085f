// Stand-in of the host API's TaskDialog: no window, the message is written to the console.
using System;

namespace Autodesk.Revit.UI
{
    public class TaskDialog
    {
        public static void Show(string title, string mainInstruction)
        {
            Console.WriteLine($"[{title}] {mainInstruction}");
        }
    }
}
