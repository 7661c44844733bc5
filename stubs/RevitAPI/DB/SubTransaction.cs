// Stand-in for Revit's SubTransaction (RevitAPI stub): needs an open Transaction; rollback restores the table as it was at its Start.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Commit here only records the status; the changes are still undone by the enclosing
    /// Transaction's rollback, whose snapshot was taken before this Start.
    /// </summary>
    public class SubTransaction : IDisposable
    {
        private readonly Document _document;
        private Dictionary<int, Element> _snapshot;
        private TransactionStatus _status = TransactionStatus.Uninitialized;

        public SubTransaction(Document document)
        {
            _document = document;
        }

        public TransactionStatus Start()
        {
            if (!_document.IsModifiable)
            {
                throw new InvalidOperationException("A SubTransaction needs an open Transaction.");
            }
            _snapshot = _document.Snapshot();
            return _status = TransactionStatus.Started;
        }

        public TransactionStatus Commit() => _status = TransactionStatus.Committed;

        public TransactionStatus RollBack()
        {
            _document.Restore(_snapshot);
            return _status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (_status == TransactionStatus.Started)
            {
                RollBack();
            }
        }
    }
}
