// Stand-in for Revit's TransactionStatus (RevitAPI stub).
namespace Autodesk.Revit.DB
{
    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed
    }
}
