/*
 * Holds which view sides (front, side, back) take part in dimensioning, with a lock that keeps
 * Front on while Side or Back is on. SettingsChangeed enforces that rule: it clears the lock only
 * when both Side and Back are off, and otherwise sets the lock and switches Front back on. Copies
 * come either from the copy constructor, which takes only the three side flags, or from GetCopy.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Filters.SmartDimensions.UI.Controls
{
    public class VisibilityVM : INotifyPropertyChanged
    {

        /// <summary>
        /// Defaults: Front and Side on, Back off, Front locked.
        /// </summary>
        bool _back = false;
        bool _front = true;
        bool _side = true;
        bool _isMainGeomentryFrontReadOnly = true;

        public VisibilityVM()
        {

        }

        /// <summary>
        /// Only the three side flags are copied; the lock flag and the precast option keep their
        /// defaults, unlike GetCopy.
        /// </summary>
        public VisibilityVM(VisibilityVM from)
        {
            Back = from.Back;
            Front = from.Front;
            Side = from.Side;
        }

        public bool Front
        {
            get { return _front; }
            set { _front = value; OnPropertyChanged("Front"); }
        }
        public bool Side
        {
            get { return _side; }
            set { _side = value; OnPropertyChanged("Side"); }
        }
        public bool Back
        {
            get { return _back; }
            set { _back = value; OnPropertyChanged("Back"); }
        }

        public bool IncludePrecastConcreateToConreate { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        [XmlIgnore]
        public bool IsMainGeomentryFrontReadOnly
        {
            get
            {
                return _isMainGeomentryFrontReadOnly;
            }
            set
            {
                _isMainGeomentryFrontReadOnly = value;
                OnPropertyChanged("IsMainGeomentryFrontReadOnly");
            }
        }

        /// <summary>
        /// With the handler signature, this can be subscribed to PropertyChanged; each property is
        /// set only when it differs, so a nested call from its own change notification makes no
        /// further change.
        /// </summary>
        public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Example: turning Side off while Back is already off releases the lock, so Front
                // may then be cleared.
                if (Side == false && Back == false)
                {
                    if (IsMainGeomentryFrontReadOnly)
                    {
                        IsMainGeomentryFrontReadOnly = false;
                    }
                }
                else
                {
                    if (IsMainGeomentryFrontReadOnly == false)
                    {
                        IsMainGeomentryFrontReadOnly = true;
                    }
                    // Example: turning Back on while Front is off locks Front and sets it back to
                    // true.
                    if (Front == false)
                    {
                        Front = true;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shallow copy that also carries the lock flag; it starts with no PropertyChanged
        /// subscribers.
        /// </summary>
        public VisibilityVM GetCopy()
        {
            var copy = (VisibilityVM)MemberwiseClone();
            // MemberwiseClone copies the event delegate too, so without clearing it, handlers
            // attached to the original would also fire on changes to the copy.
            copy.PropertyChanged = null;
            return copy;
        }
    }
}
