/*
 * Holds an observable list of type-and-gauge entries plus an AvailableFmTypes instance, both
 * created with the object. The constructor seeds the list with one default entry, so a new
 * instance never starts empty.
 */
using System.ComponentModel;
using ZalvaNex.Revit.FramingExtensions4D;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public class FmTypeAndLevels : INotifyPropertyChanged
    {
        public ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionWithItemChangeEvent<FmTypeAndLevelItem> Items
        {
            get { return items; }
            // Replacing the collection raises no PropertyChanged for Items.
            set { items = value; }
        }

        public AvailableFmTypes AvailableTypes
        {
            get => availableTypes;
            set => availableTypes = value;
        }

        private AvailableFmTypes availableTypes = new AvailableFmTypes(); 

        private ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionWithItemChangeEvent<FmTypeAndLevelItem> items = new ZalvaNex.Revit.WPFStyles.ObservableCollections.ObservableCollectionWithItemChangeEvent<FmTypeAndLevelItem>();

        public FmTypeAndLevels()
        {
            // The default entry has gauge 30 and type 33; the FM_Type notification fires before
            // any listener could be attached.
            FmTypeAndLevelItem item = new FmTypeAndLevelItem();
            item.FM_Gauge = 30;
            item.FM_Type = 33;
            this.items.Add(item);
        }


        #region Realize INotifyPropertyChanged     

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // A local copy guards against a concurrent unsubscribe, and with no listeners nothing
            // is raised.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion




    }
}
