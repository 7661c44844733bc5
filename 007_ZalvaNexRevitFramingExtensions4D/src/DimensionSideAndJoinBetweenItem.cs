/*
 * One row of a dimensioning setting for one group of elements in a view (front, back or sides). It
 * records whether that group gets dimensions and whether dimensions are joined between groups.
 * Name is a localized label derived from Position and is not serialized. Only CreateDimensions
 * raises PropertyChanged. Position and JoinDimensionsBetweenPositions change without notifying
 * bindings.
 */
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Windows;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using JetBrains.Annotations;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.CreateViewSettings;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Utils;
using Localization = Ac.Mui.Localization;

public class DimensionSideAndJoinBetweenItem : INotifyPropertyChanged
{
    public DimensionElementsInViewPosition Position;

    [XmlIgnore]
    public string Name
    {
        get
        {
            switch (Position)
            {
                case DimensionElementsInViewPosition.Front:
                    return Localization.GetString("labelFrontElementsInView");
                case DimensionElementsInViewPosition.Back:
                    return Localization.GetString("labelBackElementsInView");
                case DimensionElementsInViewPosition.Sides:
                    return Localization.GetString("labelSideElementsInView");
                // Any other enum value shows its raw enum name, which is not localized.
                default:
                    return Position.ToString();
            }
        }
    }

    private bool _createDimensions;
    public bool CreateDimensions
    {
        get => _createDimensions;
        set
        {
            _createDimensions = value;
            // CallerMemberName fills in "CreateDimensions", so bound checkboxes refresh when code
            // sets this value.
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Auto-property with no notification, so a value set from code does not refresh a bound
    /// control.
    /// </summary>
    public bool JoinDimensionsBetweenPositions { get; set; }

    public event PropertyChangedEventHandler PropertyChanged;
    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
