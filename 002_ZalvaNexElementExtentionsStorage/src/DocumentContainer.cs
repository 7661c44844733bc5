using Autodesk.Revit.DB;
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

        private Transaction _transaction;
        private Document _document;

        /// <summary>
        /// Starts the given transaction, or a new one of the name in the document (the active one when none is
        /// given), and holds it for CommitTransaction.
        /// </summary>
        public Transaction StartTransaction(string name, Document document, Transaction transaction)
        {
            _document = document ?? UiDoc.Document;
            _transaction = transaction ?? new Transaction(_document, name);
            _transaction.Start();
            return _transaction;
        }

        /// <summary>Commits the held transaction, or rolls it back; with restart a new one of the same name starts.</summary>
        public void CommitTransaction(bool rollBack, bool restart)
        {
            if (rollBack)
                _transaction.RollBack();
            else
                _transaction.Commit();
            if (restart)
                StartTransaction(_transaction.GetName(), _document, null);
        }
    }
}
