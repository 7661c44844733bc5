using Autodesk.Revit.UI;

namespace ZalvaNex.ElementExtentions
{
    /// <summary>
    /// Hands the session's active document on to the tools that work in it.
    /// </summary>
    public class DocumentContainer
    {
        private readonly UIApplication _uiApp;

        public DocumentContainer(UIApplication uiApp)
        {
            _uiApp = uiApp;
        }

        public UIDocument UiDoc => _uiApp.ActiveUIDocument;
    }
}
