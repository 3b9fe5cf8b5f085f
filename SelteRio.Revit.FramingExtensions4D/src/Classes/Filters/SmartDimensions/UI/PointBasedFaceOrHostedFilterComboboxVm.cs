/*
 * Combo-box view model for choosing among all, only face-based or only hosted elements. The
 * selected value is not stored here but read and written straight on the
 * FilterElementsConfiguration passed in. Visibility is set from outside, yet is always reported as
 * collapsed for users at the beginner proficiency level.
 */
using Ac.Mui;
using SelteRio.CommonControls.UI;
using SelteRio.CommonControls.UI.DisplayModel;
using SelteRio.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using System.Windows;
using Localization = Ac.Mui.Localization;

namespace SelteRio.Revit.FramingExtensions4D.Classes.Filters.SmartDimensions.UI
{
    public class PointBasedFaceOrHostedFilterComboboxVm : ComboBoxVm<PointFaceOrHostBasedFilter>
    {
        private readonly FilterElementsConfiguration _model;

        public Visibility IsVisible
        {
            get
            {
                // The proficiency check runs on every read and raises no notification, so a change
                // of level is seen only when the binding next reads this property.
                if (GLOBAL_SETTINGS.UserProficiencySmartDimensions == UserProficiencyLevel.Beginner)
                {
                    return Visibility.Collapsed;
                }

                return _isVisible;
            }
            private set
            {
                SetProperty(ref _isVisible, value);
            }
        }
        private Visibility _isVisible = Visibility.Collapsed;
        /// <summary>
        /// Only this constructor sets _model; an instance from the parameterless one must not read
        /// or set CurrentItem.
        /// </summary>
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
            // Each item pairs the enum name as key with a localized caption and the enum value
            // itself.
            AvailableItems =
                [
                    new(PointFaceOrHostBasedFilter.All.ToString(), Localization.GetString("globalCaptionAll"), PointFaceOrHostBasedFilter.All),
                    new(PointFaceOrHostBasedFilter.OnlyFaceBased.ToString(), Localization.GetString("globalCaptionOnlyFaceBased"), PointFaceOrHostBasedFilter.OnlyFaceBased),
                    new(PointFaceOrHostBasedFilter.OnlyHosted.ToString(), Localization.GetString("globalCaptionOnlyHosted"), PointFaceOrHostBasedFilter.OnlyHosted),
                ];
        }

        public override PointFaceOrHostBasedFilter CurrentItem
        {
            get => _model.FaceOrHostBasedFilter;
            // Writes go straight to the shared configuration, so every view model on the same
            // model sees the change.
            set
            {
                _model.FaceOrHostBasedFilter = value;
                OnPropertyChanged();
            }
        }

        public void SetVisibility(Visibility visibility)
        {
            IsVisible = visibility;
        }
    }
}
