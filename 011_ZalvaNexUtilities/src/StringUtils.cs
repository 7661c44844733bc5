using System.Linq;

namespace ZalvaNex.Utilities
{
  public static class StringUtils
  {
    private const string InvalidFileNameChars = "<>:\"|?*";

    /// <summary>
    /// Replaces the characters a Windows file name can't hold by '_'. Folder separators stay, so
    /// "sub\name.xml" still names a file in a subfolder.
    /// </summary>
    public static string PrepareFileName(string fileName)
    {
      return new string(fileName.Select(c => c < 32 || InvalidFileNameChars.IndexOf(c) >= 0 ? '_' : c).ToArray());
    }
  }
}
