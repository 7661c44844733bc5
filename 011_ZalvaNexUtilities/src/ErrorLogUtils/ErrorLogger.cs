using System;
using System.IO;
using ZalvaNex.Utilities.AppDomainUtils;

namespace ZalvaNex.Utilities.ErrorLogUtils
{
  /// <summary>
  /// Appends errors, with the time and the stack, to the log file in the application data folder.
  /// </summary>
  public static class ErrorLogger
  {
    public const string LogFileName = "ErrorLog.txt";

    public static void LogError(Exception exception)
    {
      try
      {
        File.AppendAllText(ApplicationData.GetFileName(LogFileName, false), DateTime.Now.ToString("s") + " " + exception + Environment.NewLine);
      }
      catch (Exception)
      {
        // Logging never brings down the caller.
      }
    }
  }
}
