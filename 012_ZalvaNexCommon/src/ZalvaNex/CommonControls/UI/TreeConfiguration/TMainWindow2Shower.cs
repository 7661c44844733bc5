using System.Collections.Generic;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;

namespace ZalvaNex.CommonControls.UI.TreeConfiguration
{
    /// <summary>
    /// Creates a tree-configuration window for the view model type TVm. The window's id marks it
    /// as opened until it closes, so one dialog of a kind is shown at a time.
    /// </summary>
    public class TMainWindow2Shower<TVm> where TVm : TreeWindowVM
    {
        private static readonly HashSet<string> OpenedWindows = new HashSet<string>();
        private readonly string _windowGuid;
        private TreeConfigMainWindow _form;

        public TMainWindow2Shower(string windowGuid) : this(windowGuid, true)
        {
        }

        public TMainWindow2Shower(string windowGuid, bool okToSave)
        {
            _windowGuid = windowGuid;
            OkToSave = okToSave;
        }

        public bool OkToSave { get; }

        /// <summary>
        /// The window, built at the first use; without OkToSave its OK button is disabled.
        /// </summary>
        public TreeConfigMainWindow Form
        {
            get
            {
                if (_form == null)
                {
                    _form = new TreeConfigMainWindow();
                    _form.buttonOk.IsEnabled = OkToSave;
                    WasAlreadyOpened = true;
                    _form.Closed += (s, e) => WasAlreadyOpened = false;
                }
                return _form;
            }
        }

        /// <summary>
        /// The configuration manager that drives the window (a GenericConfigManager).
        /// </summary>
        public object ConfigManager { get; set; }

        public bool WasAlreadyOpened
        {
            get { return OpenedWindows.Contains(_windowGuid); }
            set
            {
                if (value)
                {
                    OpenedWindows.Add(_windowGuid);
                }
                else
                {
                    OpenedWindows.Remove(_windowGuid);
                }
            }
        }
    }
}
