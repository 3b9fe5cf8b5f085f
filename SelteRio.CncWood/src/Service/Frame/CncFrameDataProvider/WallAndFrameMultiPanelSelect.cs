/*
 * Collects several framed panels as WallAndFrames for multi-panel use. Provide tries three sources
 * in order: hosts and frames reached from the current selection, then selected assemblies whose
 * framing host passes NonWoodFramingFrameInAssemblySelectionFilter. Last comes a repeated prompt
 * that adds one panel per pick until it returns null or throws. CreateFromHostObjectInAssembly
 * serves both the assembly step and the prompt, which gets it as a callback along with the same
 * filter instance. The selection is cleared before the list is returned.
 */
using System.Collections.Generic;
using SelteRio.CollectionExtensions;
using SelteRio.Common;
using SelteRio.CompoundStructureExtensions;
using SelteRio.CompoundStructureExtensions.Wall;
using SelteRio.CncWood.Service.CaseNaming;
using SelteRio.CncWood.Service.ProgressMessages;
using SelteRio.CncWood.Services.Frame;
using SelteRio.ElementExtentions;
using SelteRio.ElementUtils;
using SelteRio.ElementUtils.PartUtilities;
using SelteRio.Repository.Data.Factory.Interfaces;
using SelteRio.Revit.FramingExtensions4D.Classes.Assembly.Manager.AssemblyProvider;
using SelteRio.Revit.FramingExtensions4D.Classes.Assembly.ProcessingPlan.Manager;
using SelteRio.Revit.FramingExtensions4D.Classes.Assembly.ProcessingPlan.Nesting;
using SelteRio.Revit.FramingExtensions4D.Classes.Framing;
using SelteRio.Revit.FramingExtensions4D.Classes.Nesting.Results;
using SelteRio.Revit.FramingExtensions4D.Classes.Nesting.Transfer;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection;
using SelteRio.Revit.FramingExtensions4D.Frame.Analyzer;
using SelteRio.Revit.GeometryCollectAnalyzer;
using SelteRio.Utilities;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Ac.AppApi._3._0._2;
using Autodesk.Revit.UI.Selection;
using Ac.Mui;

namespace SelteRio.CncWood.Service.Frame.CncFrameDataProvider
{
    public class WallAndFrameMultiPanelSelect : ICncFrameDataProvider<WallAndFrames>
    {
        public Dictionary<string,string> ProgressMessages { get; set; }


        public List<WallAndFrames> Provide(DocumentContainer docH)
        {
            // isMultiHostCreator is set to true; the four false flags and the empty string are
            // passed positionally.
            var wallAndFramesWithBrace = FramedHostObjectSelectionManager.GetHostsAndFramesFromStudOrHost(docH.Doc, docH.ActiveUiDocument, "", false, false, false, false, isMultiHostCreator:true);

            if (wallAndFramesWithBrace.IsEmpty())
            {
                wallAndFramesWithBrace= CollectPossibleNonFramingFramesBySelectedAssemblies(docH);
                
                // The selection is cleared once the assembly fallback has run, whether or not it
                // found a panel.
                docH.ClearSelection();
            }



            // The prompt loop runs when the earlier steps gave either null or an empty list.
            if (CollectionUtils.IsNullOrEmptyIList(wallAndFramesWithBrace))
            {
                // ignored collects the element ids of each panel already picked and is passed to
                // every later prompt.
                List<string> ignored=new List<string>();
                wallAndFramesWithBrace=new List<WallAndFrames>();
                var msg = ProgressMessagesService.GetMessage("SelectMultiFrame");
                while(true)
                {
                    try
                    {
                        var selected = FramedHostObjectSelectionManager.PromptToSelectFramedHost(docH.ActiveUiDocument, msg,ignored, _nonWoodFramingHostInAssemblyFiler, CreateFromHostObjectInAssembly);
                        // A null pick ends the loop, and any exception also ends it; panels picked
                        // so far are kept in both cases.
                        if(selected != null)
                        {
                            ignored.AddRange(FrameAnalyzerFactoryUtils.CollectWallAndFrameElementsIds(selected));
                            wallAndFramesWithBrace.Add(selected);
                        }
                        else break;
                    }
                    catch
                    {
                        break;
                    }
                }
            }

            SelectionUtils.ClearSelection(docH.ActiveUiDocument);
            return wallAndFramesWithBrace;
        }



        /// <summary>
        /// One filter instance is shared by the assembly fallback, the prompt and
        /// CreateFromHostObjectInAssembly.
        /// </summary>
        private readonly NonWoodFramingFrameInAssemblySelectionFilter _nonWoodFramingHostInAssemblyFiler = new NonWoodFramingFrameInAssemblySelectionFilter();
        private List<WallAndFrames> CollectPossibleNonFramingFramesBySelectedAssemblies(DocumentContainer docH)
        {
            var ret = new List<WallAndFrames>();
            try
            {
                // An exception stops the scan and returns the entries built before it.
                foreach (var elem in docH.SelectedElements)
                {
                    var wallAndFrames = CreateFromHostObjectInAssembly(elem);
                    if (wallAndFrames != null)
                    {
                        ret.Add(wallAndFrames);
                    }
                }
            }
            catch
            {
            }


            return ret;
        }

        /// <summary>
        /// Returns null for an element that is not an assembly and for an assembly without members;
        /// otherwise it builds the entry from a member host and attaches the assembly.
        /// </summary>
        public WallAndFrames CreateFromHostObjectInAssembly(Autodesk.Revit.DB.Element selectedElement)
        {
            var assembly = selectedElement as AssemblyInstance;
            if (assembly == null) return null;
            var members = assembly.GetMembers();
            if (members.IsEmpty()) return null;
            // Uses the first member host that passes the filter; null when no member matches.
            return members.Find(member => member is HostObject && _nonWoodFramingHostInAssemblyFiler.AllowElement(member)) is HostObject host
                ? new WallAndFrames(host).SetAssemblyInstance(assembly) : null;
        }
    }
}
