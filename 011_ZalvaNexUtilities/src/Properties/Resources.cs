using System.Globalization;
using System.Resources;

namespace ZalvaNex.Utilities.Properties
{
  /// <summary>
  /// Strongly typed access to Resources.resx: the default folder names under the user's
  /// application data.
  /// </summary>
  internal class Resources
  {
    private static ResourceManager resourceMan;

    internal static ResourceManager ResourceManager =>
      resourceMan ?? (resourceMan = new ResourceManager("ZalvaNex.Utilities.Properties.Resources", typeof(Resources).Assembly));

    internal static CultureInfo Culture { get; set; }

    internal static string ApplicationData_ProductBR21 => ResourceManager.GetString("ApplicationData_ProductBR21", Culture);

    internal static string ApplicationData_SubProductBR21 => ResourceManager.GetString("ApplicationData_SubProductBR21", Culture);
  }
}
