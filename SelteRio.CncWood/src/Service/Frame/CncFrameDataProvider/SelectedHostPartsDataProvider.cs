/*
 * Gathers the framed hosts the user has picked as WallAndFrames, reading both selected parts and
 * selected host objects. Provide first makes one entry per parent of the selected parts, then adds
 * entries for selected hosts whose parent host is not yet listed. Only when both give nothing does
 * it prompt for a single host or part. FrameHostObjectMainLayerIsPart is the gate used by every
 * step: it accepts a host or part only when the host has a frame layer with parts, and it caches
 * its verdicts by UniqueId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelteRio.BimCore.Filtering.SelectionFilters;
using SelteRio.ElementExtentions;
using SelteRio.ElementUtils;
using SelteRio.ElementUtils.PartUtilities;
using SelteRio.ElementUtils.SelectionFilter;
using SelteRio.Licensing;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using SelteRio.Revit.FramingExtensions4D.Classes.Assembly.CreateUpdate.Parts;
using SelteRio.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using SelteRio.Revit.FramingExtensions4D.Classes.Parts;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection.FrameHost;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection.Filters;
using SelteRio.Revit.FramingExtensions4D.Frame.Layers;
using SelteRio.Utilities;
using Ac.Mui;

namespace SelteRio.CncWood.Service.Frame.CncFrameDataProvider
{
    public class SelectedHostPartsDataProvider : ICncFrameDataProvider<WallAndFrames>
    {
        /// <summary>
        /// The selection filter and the prompt use this stored container, while the selected parts
        /// and hosts are read from the docH argument of Provide.
        /// </summary>
        DocumentContainer _docH;
        public SelectedHostPartsDataProvider(DocumentContainer docH)
        {
            _docH = docH;
        }
        public List<WallAndFrames> Provide(DocumentContainer docH)
        {
            List<WallAndFrames> selectedFrames = new List<WallAndFrames>();
      
            // A new filter is made on each call, so its verdict cache starts empty for every
            // Provide.
            var hostObjectSelectionFilter =new FrameHostObjectMainLayerIsPart(_docH);

            List<Part> parts = new List<Part>();
            List<HostObject> hosts = new List<HostObject>();

            var framedPartFilter = new FramedPartSelectionFilter(true);
            // A part must pass both the framed-part check and the frame-layer check to be taken
            // from the selection.
            var framedPartWithFrameLayerFilter = new LogicalAndSelectionFilter(framedPartFilter, hostObjectSelectionFilter);

            parts = SelectionUtils.GetElementsFromSelection(docH.UiDoc,framedPartWithFrameLayerFilter).Cast<Part>().ToList();

            if (!CollectionUtils.IsNullOrEmptyIList(parts))
            {
                selectedFrames = ExtractFramesFromParts(parts);
            }

            hosts = FramedHostObjectSelectionManager.GetHostObjectsFromSelection(docH.UiDoc,hostObjectSelectionFilter);
            if (!CollectionUtils.IsNullOrEmptyIList(hosts))
            {
                // resolver problema quando existe frames selecionados e hostparts selecionado
                // nesse caso estava repetindo a host selecionada pelas parts e re pesquisando 
                // os frames host atravez da host selecionada por hostpart
                var framesFromHosts = ExtractFramesFromHostObjects(hosts);
                if(!CollectionUtils.IsNullOrEmptyIList(framesFromHosts))
                { 
                 // Entries are matched by ParentHost.UniqueId: if parts of wall A and hosts A and
                 // B are selected, only B's entry is added here.
                 selectedFrames.AddRange(
                    framesFromHosts.FindAll(f => !selectedFrames.Any(sf => sf.FrameHost.ParentHost.UniqueId == f.FrameHost.ParentHost.UniqueId))
                    );
                }
            }

            // The prompt is reached only when neither the selected parts nor the selected hosts
            // produced an entry.
            if (CollectionUtils.IsNullOrEmptyIList(selectedFrames))
            {
                var framedHostFilter = new FramedHostObjectSelectionFilter(false);       
                var framedHostWithFrameLayerFilter = new LogicalAndSelectionFilter(framedHostFilter,hostObjectSelectionFilter);

                // The user may pick either a framed host or a framed part, and each must also pass
                // the frame-layer filter.
                var filterFinal = new LogicalOrSelectionFilter(framedHostWithFrameLayerFilter,framedPartWithFrameLayerFilter);

                var elem = SelectionUtils.PromptUserToSelectInModel(_docH.UiDoc, 
                    ObjectType.Element, filterFinal,
                    Localization.GetString("messagePleaseSelectHostObjectOrPart"),true);

                if(elem!=null)
                {
                    // A picked part is resolved to its parent host, and the resulting list
                    // replaces the empty one.
                    if (elem is Part)
                        selectedFrames = ExtractFramesFromParts(new List<Part>() {elem as Part});
                    else if(elem is HostObject)  
                        selectedFrames = ExtractFramesFromHostObjects(new List<HostObject>() {elem as HostObject});
                }
            }

            return selectedFrames;
        }

        /// <summary>
        /// Makes one entry per host; an exception ends the loop and returns the entries built so
        /// far.
        /// </summary>
        private List<WallAndFrames> ExtractFramesFromHostObjects(List<HostObject> hosts)
        {
            var selectedFrames = new List<WallAndFrames>();
            try
            {
            foreach (var host in hosts)
            {
                    selectedFrames.Add(new WallAndFrames(new FramingHost(host)));
            }
            }
            catch
            {
            }
            return selectedFrames;
        }

        public List<WallAndFrames> ExtractFramesFromParts(List<Part> parts)
        {
            var pFrames = new List<WallAndFrames>();
            try
            {
               // Parts are grouped by their parent's UniqueId, so three parts of one wall give a
               // single entry built from the first part's parent.
               foreach (IGrouping<string,Part> pGroup in parts.GroupBy(p => p.GetPartParent().UniqueId))
               {
                    pFrames.Add(new WallAndFrames(
                        new FramingHost(pGroup.FirstOrDefault().GetPartParent()))
                        );           
                }
            }
            catch
            {
            }

            return pFrames;
        }
    }


  public  class FrameHostObjectMainLayerIsPart : ISelectionFilter
  {
        /// <summary>
        /// Caches both accepted (true) and rejected (false) verdicts by UniqueId for the life of
        /// the filter instance.
        /// </summary>
        private Dictionary<string,bool> _validInvalidCachedElementsDic=new Dictionary<string, bool>();
        private DocumentContainer _docH;
        public FrameHostObjectMainLayerIsPart(DocumentContainer docH)
      {
          _docH = docH;
        }
        public bool AllowElement(Element elem)
        {
            try
            {
                if (elem != null)
                {
                    // A cached verdict is returned without reading the layers again.
                    if (_validInvalidCachedElementsDic.ContainsKey(elem.UniqueId))
                        return _validInvalidCachedElementsDic[elem.UniqueId];

                    
                    List<LayerWithLayerLinkInfoAndParts> layers = null;
                    // A host is read directly and a part through its parent; any other element
                    // leaves layers null, so it is cached as false.
                    if (elem is HostObject)
                    {
                        layers = AssemblyPartsByConfigUtilities.GetAllPartsWithLinkInfo(new FramingHost(elem));
                    }
                    else if (elem is Part)
                    {
                        layers =
                            AssemblyPartsByConfigUtilities.GetAllPartsWithLinkInfo(new FramingHost((elem as Part).GetPartParent()));
                    }
                    
                    if (CollectionUtils.IsNullOrEmptyIList(layers))
                    {
                        _validInvalidCachedElementsDic[elem.UniqueId]= false;
                        return false;
                    }



                    // The main layer must have parts and either a Layer whose FrameLayerType is
                    // "frame" in any letter case, or a FramingLayerType of Frame.
                    var main = layers.Find(x => !CollectionUtils.IsNullOrEmptyIList(x.Parts)
                                                && (
                                                    x.LayerWithLinkInfo.Layer?.FrameLayerType?.ToLower() == "frame"
                                                    || x.LayerWithLinkInfo.LayerWithLinkInfo?.FramingLayerType ==
                                                    FrameLayerType.Frame));

                    if (main != null)
                    {
                        _validInvalidCachedElementsDic[elem.UniqueId] = true;
                        // The main layer's parts are marked as accepted ahead of time, so picking
                        // one of them later hits the cache; an entry that is already cached is
                        // left as it is.
                        foreach (var part in main.Parts)
                        {
                            if (!_validInvalidCachedElementsDic.ContainsKey(part.UniqueId))
                                _validInvalidCachedElementsDic[part.UniqueId] = true;
                        }
                        return true;
                    }

                }
            }
            catch
            {
            }

            // Reached when layers exist but none is a main layer, or when an exception is thrown;
            // neither case is cached, so such elements are checked again on each call.
            return false;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            // References are always rejected, so only whole elements can be picked through this
            // filter.
            return false;
        }
    }
}
