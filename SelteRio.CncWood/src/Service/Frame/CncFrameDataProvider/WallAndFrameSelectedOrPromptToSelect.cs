/*
 * Returns the framed hosts and frames reached from the current selection, passing true as the last
 * flag of GetHostsAndFramesFromStudOrHost. The result is ordered by SortUtilities.SortByLevelAndId
 * and the selection is cleared before returning. Unlike the multi-panel provider, this one has no
 * fallback of its own when the result is empty.
 */
using System.Collections.Generic;
using SelteRio.Common;
using SelteRio.CompoundStructureExtensions;
using SelteRio.CompoundStructureExtensions.Wall;
using SelteRio.ElementExtentions;
using SelteRio.ElementUtils;
using SelteRio.Repository.Data.Factory.Interfaces;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection;
using SelteRio.Revit.GeometryCollectAnalyzer;
using SelteRio.Utilities;

namespace SelteRio.CncWood.Service.Frame.CncFrameDataProvider
{
    public class WallAndFrameSelectedOrPromptToSelect: ICncFrameDataProvider<WallAndFrames>
    {
        public List<WallAndFrames>  Provide(DocumentContainer docH)
        {
            var wallAndFramesWithBrace = FramedHostObjectSelectionManager.GetHostsAndFramesFromStudOrHost(docH.Doc,docH.ActiveUiDocument, "",false, false, false, false, false, true);
            // The sorted list replaces the original one, and it is this sorted list that is
            // returned.
            wallAndFramesWithBrace=SortUtilities.SortByLevelAndId(wallAndFramesWithBrace);

            SelectionUtils.ClearSelection(docH.ActiveUiDocument);
            return wallAndFramesWithBrace;
        }
    }
}
