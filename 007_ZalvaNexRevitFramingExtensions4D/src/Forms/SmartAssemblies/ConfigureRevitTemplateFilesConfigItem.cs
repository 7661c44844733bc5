/*
 * Holds one template file path for a WPF settings list and raises PropertyChanged when the path
 * changes, so bound controls refresh. The Browse command opens a file picker seeded with the
 * current path. A picked path replaces FullPath only when no validator is set or the validator
 * returns true. FullPath and IsSelected are serialized to XML, while Title and Browse are
 * excluded.
 */
using System;
using System.Windows.Input;
using System.ComponentModel;

using ZalvaNex.Revit.WPFStyles.Base;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.SmartAssemblies
{
    public class ConfigureRevitTemplateFilesConfigItem : INotifyPropertyChanged
    {
        #region Fields
        private string _fullPath = "";
        private Func<string,bool> _validator;
        private ICommand _browse;
        #endregion

        #region Properties
        public string FullPath
        {
            get
            {
                return _fullPath;
            }
            set
            {
                _fullPath = value;
                OnPropertyChanged("FullPath");
            }
        }

        public bool IsSelected { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Title { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ICommand Browse
        {
            get
            {
                if( _browse == null )
                {
                    // Created on first read and cached. The parameter is ignored and the
                    // can-execute delegate returns true, so the command is always enabled.
                    _browse = new RelayCommandWithRS((param) =>
                    {
                        BrowseForFile();
                    }, (param) =>
                    {
                        return true;
                    });
                }

                return _browse;
            }
            set
            {
                _browse = value;
            }
        }
        #endregion

        #region Ctor
        public ConfigureRevitTemplateFilesConfigItem()
        {
        }
        #endregion

        #region Methods
        private void BrowseForFile()
        {
            // An exception from the picker or the validator is swallowed, and FullPath keeps its
            // previous value.
            try
            {
                var newPath = xxUtils.BrowseForFile(FullPath);

                // A null result from the picker leaves FullPath unchanged.
                if( newPath != null )
                {
                    if( _validator != null )
                    {
                        // A path the validator rejects is dropped without any message, so the old
                        // path stays.
                        if( _validator( newPath ) ) // валидация нового пути
                        {
                            FullPath = newPath;
                        }
                    }
                    else
                    {
                        FullPath = newPath;
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region INotifyPropertyChanged interface
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged( string name )
        {
            // Copying the delegate to a local stops a handler removed on another thread between
            // the check and the call from causing a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;

            if( handler != null )
            {
                handler( this, new PropertyChangedEventArgs( name ) );
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Passing null turns validation off, so every picked path is accepted. The validator only
        /// affects Browse calls made after it is set.
        /// </summary>
        public void SetPathValidator(Func<string,bool> validator)
        {
            _validator = validator;
        }
        #endregion
    }
}
