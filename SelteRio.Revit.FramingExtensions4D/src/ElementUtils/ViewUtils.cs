using Autodesk.Revit.DB;

namespace SelteRio.ElementUtils
{
    public static class ViewUtils
    {
        /// <summary>
        /// The host refuses a name that another view has; the view then keeps its name, which
        /// GetViewName shows.
        /// </summary>
        public static void SetViewName(this View view, string name)
        {
            try
            {
                view.Name = name;
            }
            catch (Autodesk.Revit.Exceptions.ArgumentException)
            {
            }
        }

        public static string GetViewName(this View view)
        {
            return view.Name;
        }
    }
}
