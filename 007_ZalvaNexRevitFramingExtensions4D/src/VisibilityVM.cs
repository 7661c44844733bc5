/*
 * Holds front, side and back visibility flags for binding, with change notification. Front and
 * side start on and back starts off. SettingsChangeed is written as a PropertyChanged handler. It
 * keeps Front on and read-only while Side or Back is on, and makes Front editable only when both
 * are off. The copy constructor copies just the three flags, while GetCopy clones every field,
 * including the PropertyChanged subscriber list.
 */
using System.ComponentModel;
using System.Xml.Serialization;

public class VisibilityVM: INotifyPropertyChanged
{
    public VisibilityVM()
    {
    }

    /// <summary>
    /// IsMainGeomentryFrontReadOnly and IncludePrecastConcreateToConreate keep their defaults here,
    /// not the source's values. The setters fire, but the new object has no subscribers yet.
    /// </summary>
    public VisibilityVM(VisibilityVM from)
    {
        Back = from.Back;
        Front = from.Front;
        Side = from.Side;
    }

    private bool _back;
    private bool _front = true;
    private bool _side = true;
    private bool _isMainGeomentryFrontReadOnly = true;
    public bool Front
    {
        get => _front;
        set
        {
            _front = value;
            OnPropertyChanged(nameof(Front));
        }
    }
    public bool Side
    {
        get => _side;
        set
        {
            _side = value;
            OnPropertyChanged(nameof(Side));
        }
    }
    public bool Back
    {
        get => _back;
        set
        {
            _back = value;
            OnPropertyChanged(nameof(Back));
        }
    }

    public bool IncludePrecastConcreateToConreate { get; set; }

    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    [XmlIgnore]
    public bool IsMainGeomentryFrontReadOnly
    {
        get => _isMainGeomentryFrontReadOnly;
        set
        {
            _isMainGeomentryFrontReadOnly = value;
            OnPropertyChanged(nameof(IsMainGeomentryFrontReadOnly));
        }
    }

    /// <summary>
    /// Example: with Side on, Back off and Front off, the else branch keeps read-only true and sets
    /// Front to true. If this handler is subscribed, that raises PropertyChanged again, and the
    /// second pass finds nothing to change. The guards skip assignments that would only raise
    /// redundant notifications.
    /// </summary>
    public void SettingsChangeed(object sender, PropertyChangedEventArgs e)
    {
        try
        {
            if (!Side && !Back)
            {
                if (IsMainGeomentryFrontReadOnly)
                {
                    IsMainGeomentryFrontReadOnly = false;
                }
            }
            else
            {
                if (!IsMainGeomentryFrontReadOnly)
                {
                    IsMainGeomentryFrontReadOnly = true;
                }
                if (!Front)
                {
                    Front = true;
                }
            }
        }
        catch 
        {

        }
    }

    /// <summary>
    /// A shallow copy: the copy shares the original's PropertyChanged handlers, so a change on the
    /// copy also notifies the original's subscribers.
    /// </summary>
    public VisibilityVM GetCopy()
    {
        return (VisibilityVM)MemberwiseClone();
    }

}
