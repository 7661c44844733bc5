namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.InputForms.ViewModel
{
    /// <summary>
    /// Why an element editor was opened: to create an element or to modify one.
    /// </summary>
    public enum FormShowReason
    {
        Create,
        Modify
    }
}
