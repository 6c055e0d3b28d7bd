/*
 * One dimensioning option per view position (front, back or side): whether to create dimensions
 * there and whether to join dimensions between positions. Name gives a localized label for the
 * position and falls back to the enum name. Only CreateDimensions raises change notification.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model.Rule.Global.Measure.CutParser.Model;
using VelnoRex.Revit.FramingExtensions4D.Annotations;

namespace VelnoRex.Revit.FramingDimensioning.UI.Classes.Utils
{
    public class DimensionSideAndJoinBetweenItem : INotifyPropertyChanged
    {
        private bool _createDimensions;

        /// <summary>
        /// A public field with no notification, so changing it does not announce the change to
        /// Name, which is derived from it.
        /// </summary>
        public DimensionElementsInViewPosition Position;

        public bool CreateDimensions
        {
            get => _createDimensions;
            set
            {
                _createDimensions = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// An auto-property with no notification, unlike CreateDimensions.
        /// </summary>
        public bool JoinDimensionsBetweenPositions { get; set; }

        /// <summary>
        /// Computed on each read and not serialized. Positions other than Front, Back and Side show
        /// their enum name as the label.
        /// </summary>
        [XmlIgnore] public string Name => Position switch
        {
            DimensionElementsInViewPosition.Front => Ac.Mui.Localization.GetString("labelFrontElementsInView"),
            DimensionElementsInViewPosition.Back => Ac.Mui.Localization.GetString("labelBackElementsInView"),
            DimensionElementsInViewPosition.Side => Ac.Mui.Localization.GetString("labelSideElementsInView"),
            _ => Position.ToString()
        };

        public event PropertyChangedEventHandler? PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
