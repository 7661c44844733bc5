/*
 * Keeps an editable list of bar items for one side: the model's item list is the stored data, and
 * Items is a list of rows built from it. Subclasses only decide how an item becomes its row, and
 * each row gets the list's Owner. The add, remove and move commands act on the row whose
 * IsSelectedInUi flag is set, found by a linear scan.
 */
using System.Linq;
using System.Windows.Input;
using ZalvaNex.Revit.ReinforcementTools.Enums;
using ZalvaNex.Revit.ReinforcementTools.Forms.UI.Base;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall.Common;
using ZalvaNex.Revit.WPFStyles.Base;
using ZalvaNex.Revit.WPFStyles.ObservableCollections;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall.Common
{
    /// <summary>
    /// Edits one list of bar items as OneSideDiagSettingsVM does: Model.Items and the view-model
    /// list change together at the same indices; a new item is a copy of the selected item, else of
    /// the last one, else a default item.
    /// </summary>
    public abstract class OneSideSettingsVMBase<TItem, TItemVm> : ModelWrapperSimple<SideSettings<TItem>>
        where TItem : BarItemInConfigBase, new()
        where TItemVm : BarItemInConfigBaseVM
    {
        private ObservableCollectionEx<TItemVm> _items;
        private ICommand _newItemCommand;
        private ICommand _removeItemCommand;
        private ICommand _moveItemUpCommand;
        private ICommand _moveItemDownCommand;

        protected OneSideSettingsVMBase(SideSettings<TItem> model, OwnerProperty owner) : base(model)
        {
            Owner = owner;
        }

        public OwnerProperty Owner { get; }

        public ObservableCollectionEx<TItemVm> Items
        {
            get
            {
                // Rebuilds every row whenever the row count differs from the model's, e.g. 3 rows
                // against 4 model items; rebuilt rows are new objects, so their selection flags
                // start cleared.
                if (_items is null || _items.Count != Model.Items.Count)
                {
                    _items = new ObservableCollectionEx<TItemVm>(Model.Items.Select(CreateItemVm));
                }

                return _items;
            }
            set => SetProperty(ref _items, value);
        }

        /// <summary>
        /// Each command is built on first read and cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand NewItemCommand => _newItemCommand ?? (_newItemCommand = new RelayCommandWithRS(param => AddNewItem()));

        /// <summary>
        /// Paired with a check that some row is selected; RemoveItem checks again before touching
        /// either list.
        /// </summary>
        public ICommand RemoveItemCommand => _removeItemCommand ?? (_removeItemCommand =
            new RelayCommandWithRS(param => RemoveItem(), param => GetSelectedItemIndex() != -1));

        public ICommand MoveItemUpCommand => _moveItemUpCommand ?? (_moveItemUpCommand =
            new RelayCommandWithRS(param => MoveItem(-1), param => GetSelectedItemIndex() > 0));

        public ICommand MoveItemDownCommand => _moveItemDownCommand ?? (_moveItemDownCommand =
            new RelayCommandWithRS(param => MoveItem(1), param => CanMoveItemDown()));

        protected abstract TItemVm CreateItemVm(TItem item);

        private bool CanMoveItemDown()
        {
            int index = GetSelectedItemIndex();
            return index != -1 && index < Items.Count - 1;
        }

        private void AddNewItem()
        {
            int selectedItemIndex = GetSelectedItemIndex();
            // Copy source is the selected item, else the last one; e.g. with 4 items and row 1
            // selected item 1 is copied, with none selected item 3, and an empty list gets a
            // default TItem.
            var newItem = Model.Items.Count == 0
                ? new TItem()
                : XmlConfigurationFile.Copy(Model.Items[selectedItemIndex != -1 ? selectedItemIndex : Model.Items.Count - 1]);
            Model.Items.Add(newItem);
            Items.Add(CreateItemVm(newItem));
        }

        private void RemoveItem()
        {
            int selectedItemIndex = GetSelectedItemIndex();
            if (selectedItemIndex != -1)
            {
                // Removes at the same index from the model list and from the rows; with no row
                // selected nothing changes.
                Model.Items.RemoveAt(selectedItemIndex);
                _items.RemoveAt(selectedItemIndex);
            }
        }

        private void MoveItem(int step)
        {
            int currentIndex = GetSelectedItemIndex();
            int newIndex = currentIndex + step;
            // Guards moves off either end; e.g. moving the first row up gives newIndex -1 and
            // returns with nothing changed.
            if (currentIndex == -1 || newIndex < 0 || newIndex >= Items.Count)
            {
                return;
            }
            Items.Move(currentIndex, newIndex);
            // The model item is taken out and reinserted at newIndex; with a step of one, e.g.
            // from 1 to 2 in a three-item list, it ends at index 2, matching the row move.
            var bar = Model.Items[currentIndex];
            Model.Items.RemoveAt(currentIndex);
            Model.Items.Insert(newIndex, bar);
        }

        private int GetSelectedItemIndex()
        {
            // Returns the first selected row, so if several are selected the lowest index wins.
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
}
