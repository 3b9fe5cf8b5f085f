/*
 * Supplies at most one part element, taken from the current selection or a prompt, through the
 * filter built by ConstructSelectionFilter. That filter is an OR of two AND groups, each starting
 * with the parts category. The first group accepts parts whose GetPartsHost is not null, and can
 * also apply a distinct filter. The second group accepts parts that pass IsNonZeroVolumeFilter
 * with 0.0001.
 */
using System.Collections.Generic;
using SelteRio.BimCore.Filtering.ElementFilters;
using SelteRio.BimCore.Filtering.SelectionFilters;
using SelteRio.Common.Filtering.Implementations;
using SelteRio.Common.Filtering.Interfaces;
using SelteRio.ElementExtentions;
using SelteRio.ElementUtils;
using SelteRio.ElementUtils.PartUtilities;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SelteRio.Revit.FramingExtensions4D.Frame.Layers;
using SelteRio.Utilities;
using SelteRio.Revit.FramingExtensions4D.Classes.Assembly.Persistance;
using Ac.AppApi._3._0._2;
using Ac.Mui;

namespace SelteRio.CncWood.Service.Frame.CncFrameDataProvider
{
    public class SelectedPartDataProvider : ICncFrameDataProvider<Element>
    {
        public List<Element> Provide(DocumentContainer docH)
        {
            var ret= new List<Element>();

            // The IFilter is wrapped so it can act as the selection filter for the
            // selection-or-prompt call.
            var selectionFilter = new SelectionFilterWithIFilter(ConstructSelectionFilter(docH));

            var elem = SelectionUtils.GetElementFromSelectionOrPrompt(docH.Doc, selectionFilter,
                Localization.GetString("messagePleaseSelectPartFramingElement"), true, false);
            // A null result, when nothing is selected or picked, leaves the returned list empty.
            if (elem != null)
            {
                ret.Add(elem);
            }

            return ret;
        }

        public static IFilter<Element> ConstructSelectionFilter(DocumentContainer docH,bool includeDistinctFilter = false)
        {
               var genCompositeFilter = new CompositeElementOrFilter<Element>();

               var partsCategoryFilter = new ElementsCategoryFilter(new List<long>(){(long)BuiltInCategory.OST_Parts});

               // The as-cast gives null for elements that are not parts; the predicate sits in the
               // same AND group as the parts category filter.
               var partParentFilter =  new ElementPredicateFilter((x) => (x as Part).GetPartsHost()!=null);

               var partsWithPartParentFilter = new CompositeElementAndFilter<Element>();
               partsWithPartParentFilter.Filters.Add(partsCategoryFilter);
               partsWithPartParentFilter.Filters.Add(partParentFilter);
                   
               // The distinct filter is added only to the host-linked group, never to the volume
               // group.
               if(includeDistinctFilter)
                    partsWithPartParentFilter.Filters.Add(new DistinctElementFilter());

               var modelPartsWithNonzeroVolumeFilter = new CompositeElementAndFilter<Element>();
               var partElementVolumeFilter = new IsNonZeroVolumeFilter(0.0001);
               modelPartsWithNonzeroVolumeFilter.Filters.Add(partsCategoryFilter);
               modelPartsWithNonzeroVolumeFilter.Filters.Add(partElementVolumeFilter);
                   
               // An element passes if either group passes, so a part with no host but with a
               // volume above the threshold is still accepted.
               genCompositeFilter.Filters.Add(partsWithPartParentFilter);  
               genCompositeFilter.Filters.Add(modelPartsWithNonzeroVolumeFilter);

               return genCompositeFilter;
        }
    }
}
