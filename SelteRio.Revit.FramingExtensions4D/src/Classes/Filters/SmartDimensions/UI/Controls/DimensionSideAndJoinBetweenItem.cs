/*
 * Holds one dimensioning side (front, back or side) as a bindable row: whether dimensions are
 * created for it and whether they join to neighbouring positions. Name turns the position into a
 * localized label for display and is not serialized. Only CreateDimensions notifies bindings of
 * changes; the position and join flag are plain members.
 */
using Ac.Mui;
using SelteRio.Revit.FramingDimensioning.BusinessLogic.Model.Rule.Global.Measure.CutParser.Model;
using SelteRio.Revit.FramingExtensions4D.Annotations;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Filters.SmartDimensions.UI.Controls
{
    public class DimensionSideAndJoinBetweenItem : INotifyPropertyChanged
    {
        /// <summary>
        /// A public field with no change notification, so changing it after binding does not
        /// refresh Name on screen.
        /// </summary>
        public DimensionElementsInViewPosition Position;

        bool _createDimensions = false;
        public bool CreateDimensions
        {
            get { return _createDimensions; }
            set { _createDimensions = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// An auto-property that raises no PropertyChanged, so bound controls see changes only when
        /// they re-read it.
        /// </summary>
        public bool JoinDimensionsBetweenPositions { get; set; }

        [XmlIgnore]
        public string Name
        {
            get
            {
                // Positions outside the three known ones fall through to the enum's own name
                // instead of a localized label.
                switch (Position)
                {
                    case DimensionElementsInViewPosition.Front:
                        return Localization.GetString("labelFrontElementsInView");
                    case DimensionElementsInViewPosition.Back:
                        return Localization.GetString("labelBackElementsInView");
                    case DimensionElementsInViewPosition.Side:
                        return Localization.GetString("labelSideElementsInView");
                }
                return Position.ToString();
            }
        }

        public DimensionSideAndJoinBetweenItem()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
