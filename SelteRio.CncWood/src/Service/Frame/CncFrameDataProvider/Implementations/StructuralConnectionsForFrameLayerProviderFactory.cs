/*
 * Builds a value provider that returns the structural connections for one frame layer. Construct
 * collects the ids of the layer's elements and turns them into a host-id filter. It joins that
 * filter in one AND composite with the filters from ConstructMainStructuralConnectionsFilter,
 * using the single material Core.Material and the volume check. The composite is wrapped in a
 * MultiCompositeElementFilter and passed, with a StructuralConnectionsProvider, to
 * ElementsProviderWithFiler. ConstructMainStructuralConnectionsFilter is public and static, so
 * other code can build the same main filter set.
 */
using System.Collections.Generic;
using System.Linq;
using SelteRio.Common.Filtering.Implementations;
using SelteRio.Common.Filtering.Interfaces;
using SelteRio.Common.ValueProviders.Implementations;
using SelteRio.Common.ValueProviders.Interfaces;
using SelteRio.BimCore.Filtering;
using SelteRio.BimCore.Filtering.ElementFilters;
using SelteRio.BimCore.Filtering.Enumerables;
using SelteRio.BimCore.Services.ElementProviders;
using SelteRio.GeometryAnalyzer;
using SelteRio.GeometryAnalyzer.GeometryParsers.BeamParsers.Filters;
using SelteRio.Repository.Data.Factory.Implelmentations;
using SelteRio.Repository.Data.Factory.Interfaces;
using SelteRio.Utilities.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using SelteRio.CncWood.Service.Frame.LayeredFrame;


namespace SelteRio.CncWood.Service.Frame.CncFrameDataProvider.Implementations
{
    public class StructuralConnectionsForFrameLayerProviderFactory : IFactory<IValueProvider<Document,List<Element>>,FrameLayerM>
    {
        public IValueProvider<Document, List<Element>> Construct(FrameLayerM layer)
        {
            // Null elements and invalid ids are dropped; a null layer or element list gives an
            // empty id list.
            var hostIds= layer?.LayerElements
               ?.Where(x => x != null && x.Id != ElementId.InvalidElementId)
               .Select(x => x.Id.IntOrLong())
               .ToList();

            // An empty id list still builds a host filter, so a null layer yields a provider
            // rather than null.
            if (hostIds == null) hostIds = new List<long>();

            var hostFilter = new FamilyInstanceHostIdFilter(hostIds);

            var structuralConectionsFilter = new CompositeElementAndFilter<Element>();

            // The main filters (volume, dovetail and material) go into the AND composite first,
            // then the host filter, so an element has to pass all four.
            structuralConectionsFilter.Filters.AddRange(ConstructMainStructuralConnectionsFilter(new List<StructuralMaterialType>()
            
            {Core.Material},true));

            structuralConectionsFilter.Filters.Add(hostFilter);

            var multiFilter = new MultiCompositeElementFilter();            
            multiFilter.Filters.Add(structuralConectionsFilter);

            return new ElementsProviderWithFiler(
                new StructuralConnectionsProvider(),
                multiFilter);
        }

        public static List<IFilter<Element>> ConstructMainStructuralConnectionsFilter(List<StructuralMaterialType> materials,bool checkVolume = true)
        {
            // When checkVolume is false an EmptyFilter fills the volume slot, so the returned list
            // always holds three filters.
            IFilter<Element> volumeFilter=new EmptyFilter<Element>();
            if (checkVolume)
            {
                // 0.0001 is the same threshold that
                // SelectedPartDataProvider.ConstructSelectionFilter passes to
                // IsNonZeroVolumeFilter.
                volumeFilter=new IsNonZeroVolumeFilter(0.0001);                
            }

            return new List<IFilter<Element>>()
            {
                volumeFilter,
                new IsNotDovtail(),
                new FamilyInstanceStructuralMaterialFilter(materials)
            };
        }
    }
}
