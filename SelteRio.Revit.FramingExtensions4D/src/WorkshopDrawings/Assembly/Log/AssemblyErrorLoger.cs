using System.Collections.Generic;
using Autodesk.Revit.DB;
using SelteRio.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;

namespace SelteRio.WorkshopDrawings.Assembly.Log
{
    /// <summary>
    /// Collects the entries of the assembly error report, in the order they are logged.
    /// </summary>
    public static class AssemblyErrorLoger
    {
        public static List<(ReportItemType Type, ElementId ElementId, string Message)> Items { get; } =
            new List<(ReportItemType Type, ElementId ElementId, string Message)>();

        public static void Log(ReportItemType type, Element element, string message)
        {
            lock (Items)
                Items.Add((type, element?.Id, message));
        }
    }
}
