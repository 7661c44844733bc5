/*
 * Wraps diagonal-bar reinforcement settings for a WPF form. DiagItemInConfigVM exposes one bar's
 * fields, and OneSideDiagSettingsVM manages an ordered list of bars with add, remove and move
 * commands. Three wrappers give the door, opening and perimeter settings each their own list,
 * tagged with an OwnerProperty, and WallDiagReinforcementConfigurationVM builds all three from one
 * configuration model. The owner tag decides what shows: only the door list shows the wall-edge
 * choice, the search distances and an image, while the others show the preview. Every list edit is
 * applied at the same index to both the model's Items and the wrapper list, so the two stay in the
 * same order.
 */
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Diagonal;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using System.Windows;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.WPFStyles.ObservableCollections;
using ZalvaNex.Revit.WPFStyles.Base;
using System.Windows.Input;
using System.Linq;
using System.Collections.Generic;
using ZalvaNex.Revit.ReinforcementTools.ConfigUtilities;
using Ac.Mui;
using Localization = Ac.Mui.Localization;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Diagonal
{
    public class DiagItemInConfigVM : BarItemInConfigBaseVM
    {
        #region Public Properties
        /// <summary>
        /// Fixed set of choices a picker can offer for WallEdge.
        /// </summary>
        public List<PositionName> WallEdges { get; } = new List<PositionName>()
        {PositionName.Top, PositionName.Bottom, PositionName.TopAndBottom};

        public DiagItemInConfigVM(DiagItemInConfig model, OwnerProperty owner) : base(model, owner)
        {
        }

        /// <summary>
        /// Each property reads and writes the model's own field; the cast relies on Model being the
        /// DiagItemInConfig given to the constructor. The field is passed by ref, so SetProperty
        /// writes into the model itself.
        /// </summary>
        public double MinSearchDist
        {
            get => ((DiagItemInConfig) Model).MinSearchDist;
            set => SetProperty(ref ((DiagItemInConfig) Model).MinSearchDist, value);
        }

        public double MaxSearchDist
        {
            get => ((DiagItemInConfig) Model).MaxSearchDist;
            set => SetProperty(ref ((DiagItemInConfig) Model).MaxSearchDist, value);
        }
        
        public double BarLength
        {
            get => ((DiagItemInConfig) Model).BarLength;
            set => SetProperty(ref ((DiagItemInConfig) Model).BarLength, value);
        }
        
        public PositionName WallEdge
        {
            get => ((DiagItemInConfig) Model).WallEdge;
            set => SetProperty(ref ((DiagItemInConfig) Model).WallEdge, value);
        }
        
        #endregion
    }
    
    public class OneSideDiagSettingsVM : ModelWrapperSimple<SideSettings<DiagItemInConfig>>
    {
        #region Private Fields

        private ObservableCollectionEx<DiagItemInConfigVM> _items;
        private OwnerProperty _owner;
        private ICommand _newItemCommand;
        private ICommand _removeItemCommand;
        private ICommand _moveItemUpCommand;
        private ICommand _moveItemDownCommand;
        #endregion
        
        #region Public Properties
        /// <summary>
        /// These labels use the door-width resource keys; the fields they name are visible only
        /// when the owner is DoorDiagonal (see SearchDistVisibility).
        /// </summary>
        public string MinSearchName { get; } = Localization
            .GetString("labelMinDoorWidth", "Min door width");

        public string MaxSearchName { get; } = Localization
            .GetString("labelMaxDoorWidth", "Max door width");
        
        /// <summary>
        /// These sections are Hidden for every owner; Hidden still reserves layout space, unlike
        /// Collapsed.
        /// </summary>
        public Visibility BarShapeVisibility { get; } = System.Windows.Visibility.Hidden;
        public Visibility ExtensionVisibility { get; } = System.Windows.Visibility.Hidden;
        public Visibility AnchorageVisibility { get; } = System.Windows.Visibility.Hidden;
        public Visibility LShapeLegVisibility { get; } = System.Windows.Visibility.Hidden;
        public Visibility BendBarsVisibility { get; } = System.Windows.Visibility.Hidden;
        #endregion

        public OneSideDiagSettingsVM(SideSettings<DiagItemInConfig> model, OwnerProperty owner) 
            : base(model)
        {
            _owner = owner;
        }
        
        /// <summary>
        /// Rebuilt from Model.Items when first read or when the counts differ, with one wrapper per
        /// model item in model order; otherwise the cached wrappers are returned. Example: the
        /// model has 3 items and _items has 2, so reading Items replaces _items with 3 new
        /// wrappers.
        /// </summary>
        public ObservableCollectionEx<DiagItemInConfigVM> Items
        {
            get
            {
                if (_items is null || _items.Count != Model.Items.Count)
                {
                    _items = new ObservableCollectionEx<DiagItemInConfigVM>();
                    foreach (var bar in Model.Items)
                    {
                        _items.Add(new DiagItemInConfigVM(bar, _owner));
                    }
                }

                return _items;
            }
            set => SetProperty(ref _items, value);
        }
        /// <summary>
        /// Each command is created on first read and cached in its field; where a second lambda is
        /// given, it passes the matching Can check.
        /// </summary>
        public ICommand NewItemCommand => _newItemCommand ?? (_newItemCommand = new RelayCommandWithRS(param =>
            AddNewItem()));
        public ICommand RemoveItemCommand => _removeItemCommand ?? (_removeItemCommand = new RelayCommandWithRS(param =>
                RemoveItem(),
            param => CanRemoveItem()));
        public ICommand MoveItemUpCommand => _moveItemUpCommand ?? (_moveItemUpCommand = new RelayCommandWithRS(param =>
                MoveItemUp(),
            param => CanMoveItemUp()));
        public ICommand MoveItemDownCommand => _moveItemDownCommand ?? (_moveItemDownCommand = new RelayCommandWithRS(
            param => MoveItemDown(),
            param => CanMoveItemDown()));

        /// <summary>
        /// Only the door owner gets an image path, made by joining the base image path with the
        /// localized name of the door front-view file; every other owner gets null.
        /// </summary>
        public string Image => _owner != OwnerProperty.DoorDiagonal
            ? null
            : LocalizedResourcePathProvider.GetImagePathBase() +
              LocalizedResourcePathProvider.GetLocalizedFileName("door_diagonal_front_view.png");

        /// <summary>
        /// Door-only field: Visible for DoorDiagonal, Hidden for the opening and perimeter owners;
        /// SearchDistVisibility below follows the same rule.
        /// </summary>
        public Visibility WallEdgeVisibility => _owner != OwnerProperty.DoorDiagonal
            ? System.Windows.Visibility.Hidden
            : System.Windows.Visibility.Visible;

        public Visibility SearchDistVisibility => _owner != OwnerProperty.DoorDiagonal
            ? System.Windows.Visibility.Hidden
            : System.Windows.Visibility.Visible;

        /// <summary>
        /// Never assigned, so it keeps default(Visibility), which is Visible, for every owner.
        /// </summary>
        public Visibility BarLengthVisibility { get; }

        /// <summary>
        /// The reverse of the door-only rule: the preview shows for every owner except
        /// DoorDiagonal.
        /// </summary>
        public Visibility PreviewVisibility => _owner != OwnerProperty.DoorDiagonal
            ? System.Windows.Visibility.Visible
            : System.Windows.Visibility.Hidden;

        /// <summary>
        /// Enabled only while a wrapper is selected; a selection already means there is at least
        /// one item.
        /// </summary>
        private bool CanRemoveItem()
        {
            return IsAnyItemSelected() && Items.Count > 0;
        }

        /// <summary>
        /// GetSelectedItemIndex returns -1 with no selection and 0 for the first item, and both
        /// disable moving up; a selection at index 2 allows a move to 1.
        /// </summary>
        private bool CanMoveItemUp()
        {
            return GetSelectedItemIndex() > 0;
        }

        /// <summary>
        /// With 4 items, indexes 0 to 2 allow a move down; index 3 (the last) and no selection (-1)
        /// do not.
        /// </summary>
        private bool CanMoveItemDown()
        {
            return IsAnyItemSelected() && GetSelectedItemIndex() < Items.Count - 1;
        }

        /// <summary>
        /// Builds a new bar. When the list is not empty, it copies settings from the selected
        /// wrapper, or from the last one if none is selected; an empty list gives a bar with
        /// DiagItemInConfig's own defaults. Works on _items, which the Items getter fills.
        /// </summary>
        private void AddNewItem()
        {
            var newItem = new DiagItemInConfig();

            if (_items.Count > 0)
            {
                int selectedItemIndex = GetSelectedItemIndex();
                DiagItemInConfigVM existBar = selectedItemIndex != -1
                    ? _items[selectedItemIndex]
                    : _items.Last();
                newItem.MinSearchDist = existBar.MinSearchDist;
                newItem.MaxSearchDist = existBar.MaxSearchDist;

                newItem.Count = existBar.Count;
                // A new PersistModel with the same Id and Name, so the new bar does not share the
                // type object with the bar it was copied from.
                newItem.RebarBarType = new PersistModel()
                {
                    Id = existBar.RebarBarType.Id,
                    Name = existBar.RebarBarType.Name
                };
                newItem.BarLength = existBar.BarLength;
                newItem.LayerSide = existBar.LayerSide;
                newItem.EdgeCover = existBar.EdgeCover;
                newItem.ExteriorCover = existBar.ExteriorCover;
                newItem.InteriorCover = existBar.InteriorCover;
                newItem.EndCover = existBar.EndCover;
            }

            // Appended to the end of both lists so model index and wrapper index keep matching;
            // removing and moving depend on that.
            this.Model.Items.Add(newItem);
            _items.Add(new DiagItemInConfigVM(newItem, _owner));

        }

        /// <summary>
        /// Removes the same index from both lists; nothing happens when no wrapper is selected.
        /// </summary>
        private void RemoveItem()
        {
            int selectedItemIndex = GetSelectedItemIndex();
            if (selectedItemIndex != -1)
            {
                this.Model.Items.RemoveAt(selectedItemIndex);
                _items.RemoveAt(selectedItemIndex);
            }
        }

        /// <summary>
        /// The wrapper is moved first, then the model item is taken out and put back one place
        /// earlier, so both lists end in the same order; a selection at 2 ends at 1 in both.
        /// </summary>
        private void MoveItemUp()
        {
            if (CanMoveItemUp())
            {
                int currentIndex = GetSelectedItemIndex();
                Items.Move(currentIndex, currentIndex - 1);
                var bar = this.Model.Items[currentIndex];
                this.Model.Items.RemoveAt(currentIndex);
                this.Model.Items.Insert(currentIndex - 1, bar);
            }
        }

        /// <summary>
        /// Mirrors MoveItemUp one place later: for [a,b,c] with b selected, removing at 1 gives
        /// [a,c] and inserting at 2 gives [a,c,b].
        /// </summary>
        private void MoveItemDown()
        {
            if (CanMoveItemDown())
            {
                int currentIndex = GetSelectedItemIndex();
                Items.Move(currentIndex, currentIndex + 1);
                var bar = this.Model.Items[currentIndex];
                this.Model.Items.RemoveAt(currentIndex);
                this.Model.Items.Insert(currentIndex + 1, bar);
            }
        }

        private bool IsAnyItemSelected()
        {
            return GetSelectedItemIndex() != -1;
        }

        /// <summary>
        /// Returns the index of the first wrapper whose IsSelectedInUi is true, or -1 if none is;
        /// when several are selected, only the first counts. It reads through Items, so it can
        /// trigger the rebuild described there.
        /// </summary>
        private int GetSelectedItemIndex()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].IsSelectedInUi)
                {
                    return i;
                }
            }

            return -1;
        }
    }

    /// <summary>
    /// Uses the DoorDiagonal owner, which turns on the door-only fields and the image in
    /// OneSideDiagSettingsVM.
    /// </summary>
    public class DoorDiagSettingsVM : ModelWrapperSimple<SingleSideSettings<DiagItemInConfig>>
    {
        #region Public Properties
        public OneSideDiagSettingsVM SideSettings { get; set; }
        #endregion
        
        
        public DoorDiagSettingsVM(SingleSideSettings<DiagItemInConfig> model) : base(model)
        {
            SideSettings =new OneSideDiagSettingsVM(
                model.SideSettings,OwnerProperty.DoorDiagonal);    
        }
    }

    /// <summary>
    /// Tagged OpeningDiagonalEdgeBar, so the door-only fields stay hidden and the preview shows.
    /// </summary>
    public class OpeningDiagSettingsVM : ModelWrapperSimple<SingleSideSettings<DiagItemInConfig>>
    {
        #region Public Properties
        public OneSideDiagSettingsVM SideSettings { get; set; }
        #endregion
        
        
        public OpeningDiagSettingsVM(SingleSideSettings<DiagItemInConfig> model) : base(model)
        {
            SideSettings = new OneSideDiagSettingsVM(
                model.SideSettings, OwnerProperty.OpeningDiagonalEdgeBar);    
        }
    }

    /// <summary>
    /// Uses the PerimeterEdge owner tag, the same tag PerimeterEdgeSettingsVM passes to its
    /// edge-bar list.
    /// </summary>
    public class PerimeterDiagSettingsVM : ModelWrapperSimple<SingleSideSettings<DiagItemInConfig>>
    {
        #region Public Properties
        public OneSideDiagSettingsVM SideSettings { get; set; }
        #endregion
        
        
        public PerimeterDiagSettingsVM(SingleSideSettings<DiagItemInConfig> model) : base(model)
        {
            SideSettings = new OneSideDiagSettingsVM(
                model.SideSettings, OwnerProperty.PerimeterEdge);    
        }
    }
    
    /// <summary>
    /// Builds one wrapper for each of the configuration's three diagonal settings groups, once, in
    /// the constructor.
    /// </summary>
    public class WallDiagReinforcementConfigurationVM : ModelWrapperSimple<WallDiagReinforcementConfiguration>
    { 
        #region Public Properties
        public OpeningDiagSettingsVM OpeningSettings { get; set; }
        public PerimeterDiagSettingsVM PerimeterSettings { get; set; }
        public DoorDiagSettingsVM DoorSettings { get; set; }
        #endregion
        
        public WallDiagReinforcementConfigurationVM(WallDiagReinforcementConfiguration model) 
            : base(model)
        {
            OpeningSettings = new OpeningDiagSettingsVM(model.OpeningSettings);
            PerimeterSettings = new PerimeterDiagSettingsVM(model.PerimeterSettings);
            DoorSettings = new DoorDiagSettingsVM(model.DoorSettings);
        }
    }
}
