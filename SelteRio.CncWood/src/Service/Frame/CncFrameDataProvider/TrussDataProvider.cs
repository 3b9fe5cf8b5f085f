/*
 * Returns the wood trusses taken from the active selection, or picked through a prompt, as a list
 * of Truss. When the collection is null or empty, an empty list is returned.
 */
using System.Collections.Generic;
using System.Linq;
using SelteRio.ElementExtentions;
using SelteRio.ElementUtils;
using Autodesk.Revit.DB.Structure;
using SelteRio.Utilities;

namespace SelteRio.CncWood.Service.Frame.CncFrameDataProvider
{
    public class TrussDataProvider : ICncFrameDataProvider<Truss>
    {
        public List<Truss> Provide(DocumentContainer docH)
        {
            var trusses = new List<Truss>();

            var coll = TrussUtils.GetOrPromptToSelectWoodTruss(docH.ActiveUiDocument);

            if (!CollectionUtils.IsNullOrEmptyIList(coll))
            {
                trusses = coll.Cast<Truss>().ToList();
            }

            return trusses;
        }
    }
}
