/*
 * Holds two lists of element entries for binding as combobox items, and notifies listeners
 * whenever either list is replaced.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.WorkShop.VM;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Tabs
{
    public class DetailSettingsTypesComboboxSource : INotifyPropertyChanged
    {
        private List<ElementAndIdAndName> _allStructuralTypes = new List<ElementAndIdAndName>();
        /// <summary>
        /// XmlSerializer skips this list, so it is neither written nor read during XML
        /// serialization.
        /// </summary>
        [XmlIgnore]
        public List<ElementAndIdAndName> AllStructuralTypes
        {
            get => _allStructuralTypes;
            set
            {
                _allStructuralTypes = value;
                // Only assigning a new list raises a notification; changing the contents of the
                // existing list raises no event.
                OnPropertyChanged();
            }
        }

        private List<ElementAndIdAndName> _lineBasedTypes = new List<ElementAndIdAndName>();
        [XmlIgnore]
        public List<ElementAndIdAndName> LineBasedTypes
        {
            get => _lineBasedTypes;
            set
            {
                _lineBasedTypes = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler  PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the name of the calling property automatically.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Nothing is raised when no handler is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
