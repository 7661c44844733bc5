using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Слой доступа
    /// позволяет получить документ в статическом типе WPF окна для корректной работы с UI
    /// </summary>
    public class WPF_DOC_HACk
    {
        /// <summary>
        /// With this constructor ProjectDocument stays null until assigned, while the other
        /// constructor sets it directly.
        /// </summary>
        public WPF_DOC_HACk() { }
        public WPF_DOC_HACk(Document projectDocument) 
        {
            ProjectDocument = projectDocument;
        }

        Document _projectDocument;
        public Document ProjectDocument { get { return _projectDocument; } set { _projectDocument = value; } }

    }
}
