/*
 * Combo box view model that offers three fixed choices, All, FaceBased and Hosted, each with a
 * localized caption. The selected value is not stored here. CurrentItem reads and writes
 * FaceOrHostBasedFilter on the wrapped FilterElementsConfiguration, so the model is the single
 * source of the selection. IsVisible is forced to Collapsed for the User proficiency level. For
 * any other level it uses the value set through SetVisibility.
 */
using System.Collections.ObjectModel;
using System.Windows;
using VelnoRex.CommonControls.UI.DisplayModel;
using VelnoRex.Revit.FramingExtensions4D.Classes.Logging;
using ComboBox = VelnoRex.CommonControls.UI.DisplayModel.ComboBoxVm<VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model.Rule.PointFaceOrHostBasedFilter>;
using VelnoRex.Common.Model;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.Rules
{
    /// <summary>
    /// <inheritdoc cref="FilterElementsConfiguration.FaceOrHostBasedFilter"/>
    /// </summary>
    public class PointBasedFaceOrHostedFilterComboboxVm : ComboBox
    {
        /// <summary>
        /// Assigned only by the model constructor. CurrentItem dereferences it, so it must be
        /// non-null before CurrentItem is used.
        /// </summary>
        private readonly FilterElementsConfiguration _model;

        private Visibility _isVisible = Visibility.Collapsed;

        public Visibility IsVisible
        {
            // The global proficiency check wins over the stored value. At the User level the
            // control stays collapsed whatever SetVisibility stored, and the stored value takes
            // effect at other levels.
            get => GLOBAL_SETTINGS.UserProficiencySmartDimensions == CommonControls.UI.UserProficiencyLevel.User ? Visibility.Collapsed : _isVisible;

            private set =>
                SetProperty(ref _isVisible, value);
        }

        public PointBasedFaceOrHostedFilterComboboxVm(FilterElementsConfiguration model)
        {
            _model = model;
            Init();
        }

        public PointBasedFaceOrHostedFilterComboboxVm()
        {
            Init();
        }

        private void Init()
        {
            // Each item uses the enum name as its key, a localized caption for display, and the
            // enum value itself as its payload.
            AvailableItems = new ObservableCollection<DisplayModel<PointFaceOrHostBasedFilter>>
                             {
                                 new DisplayModel<PointFaceOrHostBasedFilter>(
                                     PointFaceOrHostBasedFilter.All.ToString(),
                                     Ac.Mui.Localization.GetString("globalCaptionAll"),
                                     PointFaceOrHostBasedFilter.All),
                                 new DisplayModel<PointFaceOrHostBasedFilter>(
                                     PointFaceOrHostBasedFilter.FaceBased.ToString(),
                                     Ac.Mui.Localization.GetString("globalCaptionOnlyFaceBased"),
                                     PointFaceOrHostBasedFilter.FaceBased),
                                 new DisplayModel<PointFaceOrHostBasedFilter>(
                                     PointFaceOrHostBasedFilter.Hosted.ToString(),
                                     Ac.Mui.Localization.GetString("globalCaptionOnlyHosted"),
                                     PointFaceOrHostBasedFilter.Hosted)
                             };
        }
        public override PointFaceOrHostBasedFilter CurrentItem
        {
            // There is no backing field, so this always reflects the model. A change made directly
            // on the model is only announced when it is set through this property.
            get => _model.FaceOrHostBasedFilter;
            set
            {
                _model.FaceOrHostBasedFilter = value;
                OnPropertyChanged(nameof(CurrentItem));
            }
        }




        /// <summary>
        /// The only public way to change IsVisible, because its setter is private.
        /// </summary>
        public void SetVisibility(Visibility visibility)
        {
            IsVisible = visibility;
        }
    }
}
