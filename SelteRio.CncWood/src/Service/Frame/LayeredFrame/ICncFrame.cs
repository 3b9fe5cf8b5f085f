using Autodesk.Revit.DB;

namespace SelteRio.CncWood.Service.Frame.LayeredFrame
{
    /// <summary>
    /// A frame to export; its host element is the wall, floor or assembly it stands for.
    /// </summary>
    public interface ICncFrame
    {
        Element GetHostElement();
    }
}
