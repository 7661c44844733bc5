// Stand-in for WPF's System.Windows.Visibility (PresentationCore stub, test runs under Mono only).
namespace System.Windows
{
    public enum Visibility : byte
    {
        Visible,
        Hidden,
        Collapsed
    }
}
