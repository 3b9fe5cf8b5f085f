/*
 * Holds how a frame's origin point is calculated and the choices offered for the current
 * Core.SawType. The stored choice is persisted, but the getter ignores it for KreatorXp saws.
 * Available is rebuilt on every read.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SelteRio.CncWood.Utils;
using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.CncWood.ExporterConfiguration.OrderFramesBy
{
    public class FramesOriginPoint : BindableBase
    {
        #region Private members

        private OriginPointCalculationType _frameOriginPointBy;

        #endregion

        #region Public members

        public OriginPointCalculationType FrameOriginPointBy
        {
            get
            {
                // The setter still stores the value, so switching to another saw type brings back
                // the earlier choice.
                if (Core.SawType == ElementExtentions.StorageClasses.CNC.DataClasses.CncType.KreatorXp)
                    return OriginPointCalculationType.Elements;

                return _frameOriginPointBy;
            }
            set { SetProperty(ref _frameOriginPointBy, value); }
        }

        [XmlIgnore]
        public List<OriginPointCalculationType> Available
        {
            get
            {
                // Elements comes first and is always offered. ElementsBottomPoints is offered only
                // when the saw type allows it, and Host comes last. The list therefore has two or
                // three entries.
                var available = new List<OriginPointCalculationType>
                {
                    OriginPointCalculationType.Elements
                };

                if (Core.SawType.OriginByElementsBottomPointsAvailable())
                    available.Add(OriginPointCalculationType.ElementsBottomPoints);

                available.Add(OriginPointCalculationType.Host);

                return available;
            }
        }
        #endregion
    }
}
