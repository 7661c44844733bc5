using System.IO;

namespace ZalvaNex.Utilities
{
  public static class InputOutputUtilities
  {
    public static bool DirectoryExists(string path)
    {
      return Directory.Exists(path);
    }

    public static void CreateDirectory(string path)
    {
      Directory.CreateDirectory(path);
    }

    /// <summary>
    /// Deletes the file when it is there; a missing file is no error.
    /// </summary>
    public static void DeleteFile(string path)
    {
      if (File.Exists(path))
      {
        File.Delete(path);
      }
    }
  }
}
