namespace Ac.ProgressBar
{
    /// <summary>
    /// Process-wide settings of the suite's progress bar.
    /// </summary>
    public static class Progress
    {
        public static bool CancelButtonVisible { get; private set; } = true;

        public static void HideCancelButton()
        {
            CancelButtonVisible = false;
        }
    }
}
