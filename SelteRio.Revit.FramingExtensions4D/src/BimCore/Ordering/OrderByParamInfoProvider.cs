using System.Collections.Generic;
using Autodesk.Revit.DB;
using SelteRio.BimCore.Models.Parameters;
using SelteRio.Common.Ordering;

namespace SelteRio.BimCore.Ordering
{
    /// <summary>
    /// Orders elements by the value of a parameter; the parameter name is also the rule's guid.
    /// </summary>
    public class OrderByParamInfoProvider : IOrderBy<List<Element>>
    {
        public OrderByParamInfoProvider(IParamInfo paramInfo)
        {
            ParamInfo = paramInfo;
        }

        public IParamInfo ParamInfo { get; }

        public string Guid => ParamInfo.Name;

        public string Name => ParamInfo.Name;
    }
}
