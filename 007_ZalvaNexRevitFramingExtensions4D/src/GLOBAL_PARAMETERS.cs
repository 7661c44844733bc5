using ZalvaNex.Utilities.AppDomainUtils;

namespace ZalvaNex.Revit.FramingExtensions4D
{
    /// <summary>
    /// Folders of the framing tools' configuration files in the application data folder; each is
    /// created when missing.
    /// </summary>
    public static class GLOBAL_PARAMETERS
    {
        public static string GetSplitPartsConfigPath()
        {
            return ApplicationData.GetFolderInApplicationDataAndToolFolder("Split Parts Configurations");
        }

        public static string GetSplitSheathingPartsConfigPath()
        {
            return ApplicationData.GetFolderInApplicationDataAndToolFolder("Split Sheathing Parts Configurations");
        }
    }
}
