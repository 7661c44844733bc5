// Stand-in for Revit's Transaction (RevitAPI stub): rollback restores the element table as it was at Start.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Commit here always returns Committed and runs no failure processing, so it never ends
    /// RolledBack, as a Revit commit can.
    /// </summary>
    public class Transaction : IDisposable
    {
        private readonly Document _document;
        private readonly string _name;
        private Dictionary<int, Element> _snapshot;

        public Transaction(Document document, string name = "")
        {
            _document = document;
            _name = name;
        }

        public string GetName() => _name;

        public TransactionStatus Status { get; private set; } = TransactionStatus.Uninitialized;

        public TransactionStatus Start()
        {
            if (_document.OpenTransaction != null)
            {
                throw new InvalidOperationException("A transaction is already open.");
            }
            _snapshot = _document.Snapshot();
            _document.OpenTransaction = this;
            return Status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            _document.OpenTransaction = null;
            return Status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            _document.Restore(_snapshot);
            _document.OpenTransaction = null;
            return Status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (Status == TransactionStatus.Started)
            {
                RollBack();
            }
        }
    }
}
