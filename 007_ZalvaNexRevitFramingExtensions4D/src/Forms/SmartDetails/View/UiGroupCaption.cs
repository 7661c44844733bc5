/*
 * Holds a group caption's display name and two image strings as a bindable object; derived classes
 * raise PropertyChanged through OnPropertyChanged, and XmlSerializer skips all three values.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View
{
    public class UiGroupCaption : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts empty rather than null until a value is set.
        /// </summary>
        private string displayName = "";
        [XmlIgnore]
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        private string displayImage = "";
        [XmlIgnore]
        public string DisplayImage
        {
            get { return displayImage; }
            set { displayImage = value; }
        }

        private string displayImageSecondary = "";
        [XmlIgnore]
        public string DisplayImageSecondary
        {
            get { return displayImageSecondary; }
            set { displayImageSecondary = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The local copy keeps an unsubscribe between the null check and the call from
            // invoking null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
