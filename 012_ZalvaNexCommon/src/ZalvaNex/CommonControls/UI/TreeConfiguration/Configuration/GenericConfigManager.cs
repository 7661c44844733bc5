using System;
using System.Linq;
using Autodesk.Revit.DB;
using ZalvaNex.CommonControls.UI.TreeConfiguration.Classes;
using ZalvaNex.Repository.Common;
using ZalvaNex.Repository.Configuration;
using ZalvaNex.Repository.Repositories.Implementations;
using ZalvaNex.Utilities.SerializationUtils;

namespace ZalvaNex.CommonControls.UI.TreeConfiguration.Configuration
{
    /// <summary>
    /// Joins a repository of configurations to a tree-configuration window: the list shows the
    /// configurations, the selected one is shown through the view model that the factory makes,
    /// and the buttons save, save as (under the name typed in the list), rename, delete and accept
    /// it.
    /// </summary>
    public class GenericConfigManager<TConfig, TVm>
        where TConfig : class, IXmlConfiguration, new()
        where TVm : TreeWindowVM
    {
        private readonly GenericRepository<TConfig> _repository;
        private readonly Func<TConfig, TVm> _vmFactory;
        private readonly TreeConfigMainWindow _form;

        public GenericConfigManager(GenericRepository<TConfig> repository, Func<TConfig, TVm> vmFactory,
            TreeConfigMainWindow form, Document doc, string activateConfiguration)
        {
            _repository = repository;
            _vmFactory = vmFactory;
            _form = form;

            _form.cbConfigurations.SelectionChanged += (s, e) =>
            {
                // Typing a name into the list clears its selection; the shown one stays current.
                if (_form.cbConfigurations.SelectedItem != null)
                {
                    ShowSelected();
                }
            };
            _form.btSaveA.Click += (s, e) => Save(Current);
            _form.btSaveAsA.Click += (s, e) => SaveAs(_form.cbConfigurations.Text);
            _form.btRenameA.Click += (s, e) => Rename(_form.cbConfigurations.Text);
            _form.btDeleteA.Click += (s, e) => Delete();
            _form.buttonOk.Click += (s, e) =>
            {
                if (Current != null)
                {
                    Save(Current);
                    _repository.DefaultConfigInfo.ConfigurationName = Current.Item.ConfigurationName;
                }
                _form.DialogResult = true;
            };

            ReloadUI(false, string.IsNullOrEmpty(activateConfiguration) ? null : activateConfiguration);
        }

        /// <summary>
        /// The configuration last selected in the list.
        /// </summary>
        public DeserializedObjectFromFile<TConfig> Current { get; private set; }

        /// <summary>
        /// Fills the list again, from the folder when reloadRepository is set, and selects the
        /// configuration that was shown, else the default one.
        /// </summary>
        public void ReloadUI(bool reloadRepository)
        {
            ReloadUI(reloadRepository, Current?.Item.ConfigurationName);
        }

        /// <summary>
        /// True when saving under this name must stop; the base lets an existing one be overwritten.
        /// </summary>
        protected virtual bool CheckFileExists(string name)
        {
            return false;
        }

        private void ReloadUI(bool reloadRepository, string select)
        {
            if (reloadRepository)
            {
                _repository.ReLoad();
            }
            var configurations = _repository.Configurations.ToList();
            _form.cbConfigurations.DisplayMemberPath = "Item.ConfigurationName";
            _form.cbConfigurations.ItemsSource = configurations;
            _form.cbConfigurations.SelectedItem = configurations.FirstOrDefault(x => x.Item.ConfigurationName == select)
                                                  ?? _repository.GetDefaultConfig();
            ShowSelected();
        }

        private void ShowSelected()
        {
            Current = _form.cbConfigurations.SelectedItem as DeserializedObjectFromFile<TConfig>;
            _form.BindCurrentConfig(Current == null ? null : _vmFactory(Current.Item));
        }

        private void Save(DeserializedObjectFromFile<TConfig> config)
        {
            if (config != null)
            {
                _repository.SaveConfigurationWithInstanceLogic(config.Item);
            }
        }

        private void SaveAs(string name)
        {
            if (Current == null || string.IsNullOrWhiteSpace(name) || CheckFileExists(name))
            {
                return;
            }
            var copy = (TConfig)Serializer.CopyXml(Current.Item);
            copy.ConfigurationName = name;
            copy.GUID = Guid.NewGuid().ToString();
            TakePlaceOfExisting(copy, name);
            _repository.SaveConfigurationWithInstanceLogic(copy);
            ReloadUI(false, name);
        }

        private void Rename(string name)
        {
            var current = Current;
            if (current == null || string.IsNullOrWhiteSpace(name) || CheckFileExists(name))
            {
                return;
            }
            TakePlaceOfExisting(current.Item, name);
            if (_repository.DefaultConfigInfo.ConfigurationName == current.Item.ConfigurationName)
            {
                _repository.DefaultConfigInfo.ConfigurationName = name;
            }
            _repository.Delete(current);
            current.Item.ConfigurationName = name;
            _repository.SaveConfigurationWithInstanceLogic(current.Item);
            ReloadUI(false, name);
        }

        /// <summary>
        /// A configuration of that name is replaced: the saved one takes its GUID and its place.
        /// </summary>
        private void TakePlaceOfExisting(TConfig config, string name)
        {
            var existing = _repository.Configurations.FirstOrDefault(x => x.Item.ConfigurationName == name);
            if (existing != null)
            {
                config.GUID = existing.Item.GUID;
                _repository.Delete(existing);
            }
        }

        private void Delete()
        {
            if (Current != null)
            {
                _repository.Delete(Current);
                // Read from the folder: after a save the repository holds newer copies than the list.
                ReloadUI(true, null);
            }
        }
    }
}
