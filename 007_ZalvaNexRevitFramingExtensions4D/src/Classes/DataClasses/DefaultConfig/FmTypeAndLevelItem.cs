/*
 * Stores one entry's type and gauge values for binding, and raises PropertyChanged only when
 * FM_Type is set, so views refresh on type changes while FM_Gauge updates silently.
 */
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    public class FmTypeAndLevelItem : INotifyPropertyChanged
    {
        private double fM_Type;
        private double fM_Gauge;
        public double FM_Type { get => fM_Type; set { fM_Type = value; OnPropertyChanged("FM_Type"); } }
        public double FM_Gauge { get => fM_Gauge; set => fM_Gauge = value; } 

        #region Realize INotifyPropertyChanged     

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local before the null check, so a listener removed
            // between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion


    }

}
