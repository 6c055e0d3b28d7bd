/*
 * Holds the front, side and back view flags with change notification, plus a flag for whether
 * Front may be edited. SettingsChangeed enforces one rule. If Side or Back is on, Front is forced
 * on and locked read-only. If both are off, Front is unlocked. GetCopy makes a shallow clone,
 * while the copy constructor copies only the three side flags.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public class VisibilityVM : INotifyPropertyChanged
    {
        private bool _back;
        /// <summary>
        /// The defaults are Front and Side on, Back off, and Front locked. These already satisfy
        /// the rule in SettingsChangeed, because Side is on.
        /// </summary>
        private bool _front = true;
        private bool _side = true;
        private bool _isMainGeomentryFrontReadOnly = true;

        public VisibilityVM()
        {
        }

        /// <summary>
        /// Copies only Back, Front and Side. IncludePrecastConcreateToConreate and the read-only
        /// flag keep their defaults in the new instance.
        /// </summary>
        public VisibilityVM(VisibilityVM from)
        {
            Back = from.Back;
            Front = from.Front;
            Side = from.Side;
        }

        public bool Front
        {
            get => _front;
            set
            {
                _front = value;
                OnPropertyChanged(nameof(Front));
            }
        }

        public bool Side
        {
            get => _side;
            set
            {
                _side = value;
                OnPropertyChanged(nameof(Side));
            }
        }

        public bool Back
        {
            get => _back;
            set
            {
                _back = value;
                OnPropertyChanged(nameof(Back));
            }
        }

        /// <summary>
        /// Při vypnutí/zapnutí pohledu pouze zahrn/vypni beton x beton dělení podle pohledu.
        /// </summary>
        public bool IncludePrecastConcreateToConreate { get; set; }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        [XmlIgnore]
        public bool IsMainGeomentryFrontReadOnly
        {
            get => _isMainGeomentryFrontReadOnly;
            set
            {
                _isMainGeomentryFrontReadOnly = value; OnPropertyChanged(nameof(IsMainGeomentryFrontReadOnly));
            }
        }

        /// <summary>
        /// Ignores sender and e and re-checks the whole state. Example: Side and Back both off
        /// unlocks Front. Turning Back on locks Front and sets it true. Each change is guarded by a
        /// check, so a second pass finds nothing to set. If this handler listens to this object's
        /// own PropertyChanged, the recursion therefore stops after one extra call.
        /// </summary>
        public void SettingsChangeed(object? sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (!(Side || Back))
                {
                    if (IsMainGeomentryFrontReadOnly)
                    {
                        IsMainGeomentryFrontReadOnly = false;
                    }
                }
                else
                {
                    if (!IsMainGeomentryFrontReadOnly)
                    {
                        IsMainGeomentryFrontReadOnly = true;
                    }

                    if (!Front)
                    {
                        Front = true;
                    }
                }
            }
            catch
            {
            }
        }

        public VisibilityVM GetCopy()
        {
            // The clone also copies the PropertyChanged delegate field, so it starts with the same
            // subscribers as the original.
            return (VisibilityVM)this.MemberwiseClone();
        }
    }
}
