/*
 * The order-by rule for the element mark, known by a fixed guid and shown as "Mark".
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using SelteRio.BimCore.Models.Parameters;
using SelteRio.Common.Ordering;

namespace SelteRio.BimCore.Ordering
{
    public class OrderByElementMark : IOrderBy<List<Element>>
    {
        public string Guid => ParamInfoGuids.Mark_Param;

        public string Name => "Mark";
    }
}
