/*
 * Holds a GUID string paired with a name, either filled in one step by the two-argument
 * constructor or set afterwards through the properties.
 */
using System.ComponentModel;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.WorkShop.VM
{
    public class GuidAndName : INotifyPropertyChanged
    {
        private string _GUID;
        private string _name;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string GUID
        {
            get => this._GUID;
            set
            {
                this._GUID = value;
            }
        }        

        public GuidAndName()
        {

        }

        /// <summary>
        /// Stores both values as given. Neither argument is checked, so null or empty strings are
        /// kept unchanged.
        /// </summary>
        public GuidAndName(string guid, string name)
        {
            this._GUID = guid;
            _name = name;
        }


        public event PropertyChangedEventHandler PropertyChanged;
    }
}
