/*
 * Pairs a join item preview view model with a serialized depth type, and relays each property
 * change raised by the current preview model to this object's own PropertyChanged subscribers.
 * Every constructor chains to the default one, which subscribes to the initial preview model.
 * Assigning JoinItemDefinition later subscribes to the newly assigned model.
 */
#region Usings

using System.Linq;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters.ViewModelHybrid;

#endregion

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters {
    public class CustomItemInConfig : System.ComponentModel.INotifyPropertyChanged {
        private ItemInConfigPreviewVM _joinItemDefinition = new ItemInConfigPreviewVM();

        private SerializedTypeByDepth _typeDefinition = new SerializedTypeByDepth();

        #region Constructor 

        public CustomItemInConfig() {
            AttachJoinedItemInnerPropertiesChangedEvent();
        }

        /// <summary>
        /// Builds new instances of both parts from the source's parts, so the copy does not share
        /// those objects with the source.
        /// </summary>
        public CustomItemInConfig( CustomItemInConfig from ) : this() {
            TypeDefinition = new SerializedTypeByDepth( from.TypeDefinition );
            JoinItemDefinition = new ItemInConfigPreviewVM( from.JoinItemDefinition );
        }

        public CustomItemInConfig( CustomJoinItemWithType from ) : this() {
            TypeDefinition = new SerializedTypeByDepth( from.TypeDefinition );
            // The as cast leaves JoinItemDefinition null when the source item is not an
            // ItemInConfigPreviewVM. The null check in the attach helper then skips subscribing.
            JoinItemDefinition = from.JoinItemDefinition as ItemInConfigPreviewVM;
        }

        #endregion

        public ItemInConfigPreviewVM JoinItemDefinition {
            get => _joinItemDefinition;
            set {
                _joinItemDefinition = value;
                AttachJoinedItemInnerPropertiesChangedEvent();
            }
        }

        public SerializedTypeByDepth TypeDefinition {
            get => _typeDefinition;
            set => _typeDefinition = value;
        }

        #region INotyfyProperty Implementation

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged( string propertyName ) {
            PropertyChanged?.Invoke( this,
                new System.ComponentModel.PropertyChangedEventArgs( propertyName ) );
        }

        public void JoinItemDefinitonInerPropertyChanged(
            object sender,
            System.ComponentModel.PropertyChangedEventArgs e ) {
            // Relays the event with the inner model as the sender, not this object. A null
            // argument yields a null property name.
            PropertyChanged?.Invoke( sender, new System.ComponentModel.PropertyChangedEventArgs( e?.PropertyName ) );
        }

        #endregion

        private void AttachJoinedItemInnerPropertiesChangedEvent() {
            if ( JoinItemDefinition != null ) {
                // Removing the handler before adding it keeps a single subscription when the
                // helper runs again for the same instance.
                JoinItemDefinition.PropertyChanged -= JoinItemDefinitonInerPropertyChanged;
                JoinItemDefinition.PropertyChanged += JoinItemDefinitonInerPropertyChanged;
            }
        }
    }
}
