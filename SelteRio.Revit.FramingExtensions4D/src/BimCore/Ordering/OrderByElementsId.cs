/*
 * The order-by rule for the element id, known by a fixed guid and shown as "Element ID".
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using SelteRio.BimCore.Models.Parameters;
using SelteRio.Common.Ordering;

namespace SelteRio.BimCore.Ordering
{
    public class OrderByElementsId : IOrderBy<List<Element>>
    {
        public string Guid => ParamInfoGuids.Id_Param;

        public string Name => "Element ID";
    }
}
