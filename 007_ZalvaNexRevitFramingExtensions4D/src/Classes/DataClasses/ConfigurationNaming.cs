/*
 * Pairs an existing configuration name with an optional new name and an overwrite flag, raising
 * property-change notifications through the ObservableObject base when the new name or flag is
 * changed.
 */
using ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies.BaseUI;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses
{
    public class ConfigurationNaming : ObservableObject
    {
        private bool? _oldConfigExist;
        private bool _overwriteExisting;
        private string _newName;

        /// <summary>
        /// NewName starts as null, but the chained constructor still raises a NewName notification.
        /// </summary>
        public ConfigurationNaming(string oldName)
            : this(oldName, null)
        {
		}

        public ConfigurationNaming(string oldName,
            string newName)
        {
            OldName = oldName;
            NewName = newName;
        }

        /// <summary>
        /// Set only by the constructor, and it raises no change notification.
        /// </summary>
        public string OldName { get; private set; }

        public string NewName
        {
            get { return _newName; }
            set
            {
                _newName = value;
                // Raised on every assignment, even when the value is unchanged.
                OnPropertyChanged("NewName");
            }
        }

        public bool OverwriteExisting
        {
            get { return _overwriteExisting; }
            set
            {
                _overwriteExisting = value;
                OnPropertyChanged("OverwriteExisting");
            }
        }
    }
}
