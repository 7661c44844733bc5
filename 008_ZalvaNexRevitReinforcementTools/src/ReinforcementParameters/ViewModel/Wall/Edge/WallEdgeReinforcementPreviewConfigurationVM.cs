/*
 * Holds the titles and settings objects for previewing the top, bottom, left and right bars around
 * an opening. The constructor picks one set of four localized titles by reinforcement type:
 * edge-bar titles for Edge and U-stirrup titles for UStirrup. Any other type leaves all four
 * titles null. The four settings objects start as new CustomConnectionBase instances, and every
 * property setter goes through BindableBase's SetProperty.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.WPFStyles.Base;
using Ac.Mui;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Edge
{
    /// <summary>
    /// Preview Settings.
    /// </summary>
    public class WallEdgeReinforcementPreviewConfigurationVM : BindableBase
    {
        #region private fields
        /// <summary>
        /// Created up front, so each settings property is non-null before anything assigns it.
        /// </summary>
        private CustomConnectionBase _openingTopEdgeBarSettings = new CustomConnectionBase();
        private CustomConnectionBase _openingBottomEdgeBarSettings = new CustomConnectionBase();
        private CustomConnectionBase _openingLeftEdgeBarSettings = new CustomConnectionBase();
        private CustomConnectionBase _openingRightEdgeBarSettings = new CustomConnectionBase();
        /// <summary>
        /// These stay null until LoadViewModel sets them, and stay null for reinforcement types it
        /// does not handle.
        /// </summary>
        private string _openingRightEdgeBarTitle;
        private string _openingTopEdgeBarTitle;
        private string _openingBottomEdgeBarTitle;
        private string _openingLeftEdgeBarTitle;
        #endregion
        
        #region Constructors
        /// <summary>
        /// Titles are filled during construction, so they are already set when a view first reads
        /// them.
        /// </summary>
        public WallEdgeReinforcementPreviewConfigurationVM(ReinforcementType reinforcementType)
        {
            LoadViewModel(reinforcementType);
        }
        #endregion

        #region Public Propeties
        
        /// <summary>
        /// The setters let a caller replace a whole settings object; until then, the instance
        /// created in the field initializer is used.
        /// </summary>
        public CustomConnectionBase OpeningTopEdgeBarSettings
        {
            get => _openingTopEdgeBarSettings;
            set => SetProperty(ref _openingTopEdgeBarSettings , value);
        }

        public CustomConnectionBase OpeningBottomEdgeBarSettings
        {
            get => _openingBottomEdgeBarSettings;
            set => SetProperty(ref _openingBottomEdgeBarSettings , value);
        }

        public CustomConnectionBase OpeningLeftEdgeBarSettings
        {
            get => _openingLeftEdgeBarSettings;
            set => SetProperty(ref _openingLeftEdgeBarSettings , value);
        }

        public CustomConnectionBase OpeningRightEdgeBarSettings
        {
            get => _openingRightEdgeBarSettings;
            set => SetProperty(ref _openingRightEdgeBarSettings , value);
        }

        public string OpeningTopEdgeBarTitle
        {
            get => _openingTopEdgeBarTitle;
            set => SetProperty(ref _openingTopEdgeBarTitle , value);
        }

        public string OpeningBottomEdgeBarTitle
        {
            get => _openingBottomEdgeBarTitle;
            set => SetProperty(ref _openingBottomEdgeBarTitle , value);
        }
        public string OpeningLeftEdgeBarTitle
        {
            get => _openingLeftEdgeBarTitle;
            set => SetProperty(ref _openingLeftEdgeBarTitle , value);
        }
        public string OpeningRightEdgeBarTitle
        {
            get => _openingRightEdgeBarTitle;
            set => SetProperty(ref _openingRightEdgeBarTitle , value);
        }
        #endregion

        /// <summary>
        /// Compares against the two enum values with Equals. Each branch sets all four titles
        /// through their properties, passing a resource key and an English text to
        /// Localization.GetString.
        /// </summary>
        private void LoadViewModel(ReinforcementType reinforcementType)
        {
            if (reinforcementType.Equals(ReinforcementType.Edge))
            {
                OpeningTopEdgeBarTitle = Localization
                    .GetString("labelTopEdgeBarConfiguration",  "Top Edge Bar Configuration");
                OpeningBottomEdgeBarTitle = Localization
                    .GetString("labelBottomEdgeBarConfiguration",  "Bottom Edge Bar Configuration");
                OpeningLeftEdgeBarTitle = Localization
                    .GetString("labelLeftEdgeBarConfiguration","Left Edge Bar Configuration");
                OpeningRightEdgeBarTitle = Localization
                    .GetString("labelRightEdgeBarConfiguration","Right Edge Bar Configuration");
            }
            else if (reinforcementType.Equals(ReinforcementType.UStirrup))
            {
                // The U-stirrup side titles use keys named ...EdgeUStirrupConfiguration, unlike
                // the ...UStirrupBarConfiguration keys for top and bottom, so any renaming of
                // resources has to keep both patterns.
                OpeningTopEdgeBarTitle = Localization
                    .GetString("labelTopUStirrupBarConfiguration",
                        "Top U-Stirrup Bar Configuration");
                OpeningBottomEdgeBarTitle = Localization
                    .GetString("labelBottomUStirrupBarConfiguration",
                        "Bottom U-Stirrup Bar Configuration");
                OpeningLeftEdgeBarTitle = Localization
                    .GetString("labelLeftEdgeUStirrupConfiguration",
                        "Left Edge U-Stirrup Configuration");
                OpeningRightEdgeBarTitle = Localization
                    .GetString("labelRightEdgeUStirrupConfiguration",
                        "Right Edge U-Stirrup Configuration");
            }
        }
    }
}
