/*
 * Keeps shared settings as named entries in the current AppDomain's data slots, so code in the
 * same domain can read values that other components set. SetValue and GetValue wrap
 * AppDomain.SetData and GetData, swallow any exception, and fall back to a default for unset keys.
 * Most other members are accessors for one fixed key. InitAppDomain stores the language, help URL
 * and the product and subproduct folder names that ApplicationData reads, so it must run before
 * those paths are built for the overrides to apply.
 */
using System;
using System.Collections.Generic;
using Ac.Products;
using Ac.Gui.Controls;
using Ac.ProgressBar;
namespace ZalvaNex.Utilities.AppDomainUtils

{
  public class ConfigAppDomain
  {
    /// <summary>
    /// These fields hold key names for the AppDomain slots, not the stored values.
    /// </summary>
    public static string DesiredLanguageDomainKey = "SmartDockDesiredLanguage";
    public static string SmartDockVendorPanelNameDomainKey = "SmartDockVendorPanelName"; 
    /// <summary>
    /// Current Vendor Name. Active only TFORM_BR21 and TFORM_BR22 plugins (setting on start Revit)
    /// </summary>
    public static string SmartDockVendorDomainKey = "SmartDockVendorDomainValue";
    /// <summary>
    /// Vraci pripojenou metrickou knihovnu z domeny
    /// </summary>
    public static string GetComponentLibaryPathToMetricOrImperial()
    {
      // Reads the LibraryPathFull key rather than the LibraryPath key used by
      // GetComponentLibaryPath; an unset key gives an empty string.
      return GetValue("PelreLiaRevitBidExtentionsBR21.LibraryPathFull", "");
    }

    /// <summary>
    /// Uchova Cestu k nactene knihovne do domeny
    /// </summary>
    /// <param name="path"></param>
    public static void SetComponentLibaryPath(string path)
    {
      try
      {
        SetValue("PelreLiaRevitBidExtentionsBR21.LibraryPath", path);
      }
      catch
      {
      }
    }



    /// <summary>
    /// Vraci pripojenou knihovnu z domeny
    /// </summary>
    public static string GetComponentLibaryPath()
    {
      return GetValue("PelreLiaRevitBidExtentionsBR21.LibraryPath", "");
    }

    /// <summary>
    /// Uchova Cestu k nactene knihovne do domeny
    /// </summary>
    /// <param name="path"></param>
    public static void SetComponentLibaryPathDomain(string path)
    {
      try
      {
        SetValue("ZalvaNex.Domain.LibraryPath", path);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Vraci pripojenou knihovnu z domeny
    /// </summary>
    public static string GetComponentLibaryPathDomain()
    {
      try
      {
        return GetValue("ZalvaNex.Domain.LibraryPath", "");
      }
      catch
      {
      }
      return "";

    }

    /// <summary>
    /// Vraci pripojenou knihovnu z domeny
    /// </summary>
    public static string GetComponentDataFolderPathDomain()
    {
      try
      {
        return GetValue("Ac.Domain.DataFolderPath", "");
      }
      catch
      {
      }
      return "";

    }

    public static void SetValue(string code, string value)
    {
      try
      {
        // Storing null is allowed, and GetValue then returns the caller's default for that key.
        AppDomain.CurrentDomain.SetData(code, value);
      }
      catch
      {
      }
    }

    public static string GetValue(string code, string defaulValue)
    {
      try
      {
        // GetData returns null for a key never set; a stored non-string object comes back as its
        // ToString text.
        object value = AppDomain.CurrentDomain.GetData(code);

        if (value != null)
        {
          return value.ToString();
        }

        return defaulValue;
      }
      catch
      {
      }
      // Reached only when an exception was caught, so the default is returned instead.
      return defaulValue;
    }

    public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductBR21, string ApplicationData_SubProductBR21, string HelpURL)
    {
      try
      {
        SetValue("PelreLiaRevitBidExtentionsBR21.LocalizationLanguage", LocalizationLanguage);
        SetValue("PelreLiaRevitBidExtentionsBR21.HelpURL", HelpURL);
        // These two keys are the ones ApplicationData reads for its first and second folder
        // levels.
        SetValue("ApplicationData_ProductBR21", ApplicationData_ProductBR21);
        SetValue("ApplicationData_SubProductBR21", ApplicationData_SubProductBR21);
        // Any exception in these steps is swallowed and skips the steps after it; the active
        // function is reset to empty last.
        Ac.ProgressBar.Progress.HideCancelButton();
        SetValue("PelreLiaRevitBidExtentionsBR21.ActiveFunction", "");
      }
      catch (System.Exception)
      {
      }

    }

    public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductBR21, string ApplicationData_SubProductBR21, string HelpURL, string ComponentDisplayName)
    {
      InitAppDomain(LocalizationLanguage, ApplicationData_ProductBR21, ApplicationData_SubProductBR21, HelpURL);
      // Runs after the base initialization, outside its try, although SetValue catches its own
      // failures.
      SetComponentDisplayName(ComponentDisplayName);
    }

    public static void SetComponentDisplayName(string ComponentDisplayName)
    {
      SetValue("PelreLiaRevitBidExtentionsBR21.ComponentDisplayName", ComponentDisplayName);
    }

    public static void SetComponentName(string componentName)
    {
      SetValue("PelreLiaRevitBidExtentionsBR21.ComponentName", componentName);
    }

    public static string GetComponentDisplayName()
    {
      return GetValue("PelreLiaRevitBidExtentionsBR21.ComponentDisplayName", "");
    }

    public static void SetActiveFunction(string value)
    {
      SetValue("PelreLiaRevitBidExtentionsBR21.ActiveFunction", value);
    }

    public static string GetActiveFunction()
    {
      return GetValue("PelreLiaRevitBidExtentionsBR21.ActiveFunction", "");
    }

    public static string GetComponentName()
    {
      return GetValue("PelreLiaRevitBidExtentionsBR21.ComponentName", "tools4revit");
    }

    public static void SetDisplayVersion(string displayVersion)
    {
      SetValue("PelreLiaRevitBidExtentionsBR21.DisplayVersion", displayVersion);
    }

    public static string GetDisplayVersion()
    {
      return GetValue("PelreLiaRevitBidExtentionsBR21.DisplayVersion", "");
    }

    public static void SetComponentProgramDataForlder(string programDataForlder)
    {
      SetValue("PelreLiaRevitBidExtentionsBR21.ProgramDataForlder", programDataForlder);
    }

    public static string GetComponentProgramDataForlder()
    {
      return GetValue("PelreLiaRevitBidExtentionsBR21.ProgramDataForlder", "");
    }

    public static void ShowHelp()
    {
      try
      {
        string HelpLink = GetHelpUrl();
        // GetHelpUrl defaults to an empty string, so an unset URL passes this check and reaches
        // OpenLink; any exception is swallowed.
        if (HelpLink != null)
        {
          HttpLinkLauncher.OpenLink(HelpLink);
        }
      }
      catch (System.Exception)
      {
      }
    }

    public static string GetHelpUrl(string defaultValue = "")
    {
      return ConfigAppDomain.GetValue("PelreLiaRevitBidExtentionsBR21.HelpURL", defaultValue);
    }

    public static void SetComponentLibraryUnitType(string unitType)
    {
      try
      {
        SetValue("Ac.RevitTRME.Extentions.LibraryUnitType", unitType);
      }
      catch
      {
      }
    }

    public static string GetComponentLibraryUnitType()
    {
      try
      {
        return GetValue("Ac.RevitTRME.Extentions.LibraryUnitType", "");
      }
      catch
      {
      }
      return "";
    }

    public static string GetHelpAdress(Component component)
    {
      try
      {
        // The cast requires Parameters to be a List<Parameter>; any other type throws, and the
        // catch returns an empty string.
        Parameter parameter = ((List<Parameter>)component.Parameters).Find(x => x.Key == "AppGuid");
        if (parameter != null && !string.IsNullOrWhiteSpace(parameter.Value))
        {
          // The key is the AppGuid value with HelpUrl appended; for example, value G reads key
          // GHelpUrl.
          string value = GetValue(parameter.Value + "HelpUrl", "");
          if (!string.IsNullOrWhiteSpace(value))
          {
            return value;
          }
        }
      }
      catch
      {
      }
      return string.Empty;
    }

    public static void SetDesiredLanguage(string twoLetterIsoLanguage)
    {
      if (string.IsNullOrWhiteSpace(twoLetterIsoLanguage))
      {
        // Null, empty or blank input is stored as en, which matches GetDesiredLanguage's default.
        twoLetterIsoLanguage = "en";
      }
      SetValue(ConfigAppDomain.DesiredLanguageDomainKey, twoLetterIsoLanguage);


    }

    public static string GetDesiredLanguage(string defaultValue="en")
    {
      return GetValue(ConfigAppDomain.DesiredLanguageDomainKey, defaultValue);
    }

    public static string GetDockVendorDomainValue(string defaultValue)
    {
      return GetValue(ConfigAppDomain.SmartDockVendorDomainKey, defaultValue);
    }

    public static string GetPanelNameBySmartDock()
    {
      // Falls back to a fixed panel name when no panel name was stored.
      return GetValue(SmartDockVendorPanelNameDomainKey,"TOOLS 4 BIM");
    }

  }

}
