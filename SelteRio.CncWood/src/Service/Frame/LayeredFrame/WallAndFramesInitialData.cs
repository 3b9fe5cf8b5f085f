/*
 * Groups a wall-and-frames object, its host attribute and layer configuration, and its
 * compound-structure layer list into one value whose properties are set only by the constructor.
 */
using System.Collections.Generic;
using Ac.Revit.Framing4D.UI.ViewModels.FrameHostTypes;
using SelteRio.CompoundStructureExtensions.Classes;
using SelteRio.Revit.FramingExtensions4D.Classes.Selection;

namespace SelteRio.CncWood.Service.Frame.LayeredFrame;

public class WallAndFramesInitialData
    {
        public WallAndFrames Frame { get; private set; }

        public HostObjectAttrbutesAndLayerInfo FrameHostConfig { get; private set; }

        public List<CompoundStructureLayerInfo> Layers { get; private set; }

        /// <summary>
        /// Stores the arguments as given, with no null checks; the caller's layer list reference is
        /// kept, so later changes to that list show through Layers.
        /// </summary>
        public WallAndFramesInitialData(WallAndFrames frame, HostObjectAttrbutesAndLayerInfo frameHostConfig, List<CompoundStructureLayerInfo> layers)
        {
            Frame = frame;
            FrameHostConfig = frameHostConfig;
            Layers = layers;
        }
    }
