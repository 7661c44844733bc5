/*
 * Builds and prepares file and folder paths under the user's roaming application-data folder. The
 * first folder level is a product name and the second a tool name, each taken from a resource
 * default unless a value stored in the current AppDomain through ConfigAppDomain overrides it.
 * Most path builders create missing folders one segment at a time. They then apply a
 * FileExistsAction to a file already at the target: keep it, delete it, pick a numbered name, or
 * try deleting and fall back to a numbered name. The XML serialize and deserialize helpers resolve
 * their file through these builders before calling Serializer. Other helpers test write access
 * with a probe file and edit Revit's library path table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using Autodesk.Revit.UI;

using ZalvaNex.Utilities.SerializationUtils;


namespace ZalvaNex.Utilities.AppDomainUtils
{
  /// <summary>
  /// Sprava a ulozeni dat pouzivane aplikace
  /// </summary>
  public class ApplicationData
  {
    /// <summary>
    /// Ulozeni nazvu souboru a jeho aktivace 
    /// </summary>
    public static string GetFileName(string FileName, bool DeleteIfExist)
    {
      // Maps the flag to Delete or None only; the numbered-name actions are reachable only through
      // the FileExistsAction overload.
      return GetFileName(FileName, (DeleteIfExist ? FileExistsAction.Delete : FileExistsAction.None));
    }

    /// <summary>
    /// Ulozeni nazvu souboru a jeho aktivace 
    /// </summary>
    public static string GetFileNameInToolsFolder(string FileName, bool DeleteIfExist)
    {
      return GetFileNameInToolsFolder(FileName, (DeleteIfExist ? FileExistsAction.Delete : FileExistsAction.None));
    }

    /// <summary>
    /// Vraci cestu pro uloziste aplikacnich dat
    /// </summary>
    public static string GetApplicationDataAndToolFolder()
    {
      string AplicationData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      string ProductName = Utilities.Properties.Resources.ApplicationData_ProductBR21;
      string ToolName = Utilities.Properties.Resources.ApplicationData_SubProductBR21;
      // An AppDomain value stored under the same key as the resource name wins over the resource
      // default; GetValue returns the default when the key was never set.
      string UserProductName = ConfigAppDomain.GetValue("ApplicationData_ProductBR21", ProductName);
      string UsertoolName = ConfigAppDomain.GetValue("ApplicationData_SubProductBR21", ToolName);
      
      // A value under the _HACK key, when present, replaces the tool folder name a second time;
      // GetFileName applies the same override, so both resolve to the same folder.
      UsertoolName = ConfigAppDomain.GetValue("ApplicationData_SubProductBR21_HACK", UsertoolName);
      
      string ProductAndToolName = System.IO.Path.Combine(UserProductName, UsertoolName);
      return System.IO.Path.Combine(AplicationData, ProductAndToolName);
    }
  

    /// <summary>
    /// Vraci cestu pro uloziste aplikacnich dat
    /// </summary>
    public static string GetFolderInApplicationDataAndToolFolder(string folderName, bool createIfNotExist = true)
    {
      // Starts from the product\tool folder above, so the same AppDomain overrides apply;
      // folderName is added as a third level.
      string AplicationData = GetApplicationDataAndToolFolder();
      AplicationData = System.IO.Path.Combine(AplicationData, folderName);
      // createIfNotExist defaults to true in this overload, so callers get an existing folder
      // unless they opt out.
      if (createIfNotExist)
      {
        if (!InputOutputUtilities.DirectoryExists(AplicationData))
        {
          InputOutputUtilities.CreateDirectory(AplicationData);
        }
      }

      return AplicationData;
    }
    /// <summary>
    /// vraci path na zadany tool z APPDATA
    /// </summary>
    public static string GetApplicationDataAndToolFolder(string toolName, bool createIfNotExist = false)
    {
      // Unlike the parameterless overload, the second level is the caller's toolName, and neither
      // the SubProduct key nor the _HACK key is read; createIfNotExist defaults to false here.
      string AplicationData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      string ProductName = Utilities.Properties.Resources.ApplicationData_ProductBR21; ;
      string UserProductName = ConfigAppDomain.GetValue("ApplicationData_ProductBR21", ProductName);
      string ProductAndToolName = System.IO.Path.Combine(UserProductName, toolName);
      string FolderPath = System.IO.Path.Combine(AplicationData, ProductAndToolName);
      if (createIfNotExist)
      {
        if (!InputOutputUtilities.DirectoryExists(FolderPath))
        {
          InputOutputUtilities.CreateDirectory(FolderPath);
        }
      }
      return FolderPath;
    }

    /*--------------------------------------------------------------------------------*/
    /// <summary>
    /// Vraci cestu pro uloziste aplikacnich dat
    /// </summary>
    public static string GetApplicationDataAndToolFolder(string t4rName, string toolWithVersionName)
    {
      // Both names are used as given, with no AppDomain lookup and no folder creation; if t4rName
      // is rooted, Path.Combine drops the roaming folder.
      return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), t4rName, toolWithVersionName);
    }

    /// <summary>
    /// Vraci cestu pro uloziste aplikacnich dat
    /// </summary>
    public static string GetApplicationData()
    {
      string AplicationData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      string ProductName = Utilities.Properties.Resources.ApplicationData_ProductBR21;
      string UserProductName = ConfigAppDomain.GetValue("ApplicationData_ProductBR21", ProductName);
      
      // Returns only the product level, without any tool subfolder, and creates nothing.
      return System.IO.Path.Combine(AplicationData, UserProductName);
    }

    /// <summary>
    /// Ulozeni nazvu souboru a jeho aktivace 
    /// </summary>
    public static string GetFileName(string FileName, FileExistsAction fileExistsAction)
    {
      FileName = StringUtils.PrepareFileName(FileName);

      string AplicationData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      string ProductName = Utilities.Properties.Resources.ApplicationData_ProductBR21;
      string ToolName = Utilities.Properties.Resources.ApplicationData_SubProductBR21;
      string UserProductName = ConfigAppDomain.GetValue("ApplicationData_ProductBR21", ProductName);
      string UsertoolName = ConfigAppDomain.GetValue("ApplicationData_SubProductBR21", ToolName);

      // Hack: U paradigma mozna stejne jako u komponenty mrizky by se mely ukladat neco do jine cesty, zde se to obtizne definuje 
      // v abstratkni classe ApplicationData, proto pouzivam jednoducty ConfigAppDomain. A SubDomain, ktera je volana primo z mrizkove komponenty
      UsertoolName = ConfigAppDomain.GetValue("ApplicationData_SubProductBR21_HACK", UsertoolName);
      // The product\tool part stays relative here so that its segments can be walked from the
      // roaming folder below.
      string ProductAndToolName = System.IO.Path.Combine(UserProductName, UsertoolName);
      string FolderPath = System.IO.Path.Combine(ProductAndToolName, FileName);
      // Joining FileName to the relative path and splitting it again lets FileName carry its own
      // subfolders: for sub\a.xml, nazevSouboru becomes a.xml and ProductAndToolName becomes
      // P\T\sub, so sub is created as well.
      string nazevSouboru = System.IO.Path.GetFileName(FolderPath);
      ProductAndToolName = System.IO.Path.GetDirectoryName(FolderPath);
      string FilePath = System.IO.Path.Combine(AplicationData, ProductAndToolName);

      // The segment walk runs only when the final folder is missing, and it creates each absent
      // level in turn, starting from the roaming folder.
      if (!System.IO.Directory.Exists(FilePath))
      {
        string[] FolderNames = ProductAndToolName.Split('\\');
        string pathString = AplicationData;
        foreach (string FolderName in FolderNames)
        {
          pathString = System.IO.Path.Combine(pathString, FolderName);
          if (!System.IO.Directory.Exists(pathString))
          {
            System.IO.Directory.CreateDirectory(pathString);
          }
        }
      }
      //Pokud jiz soubor existuje, tak jej odstraníme nebo upravíme dle požadavku
      string fileName = FilePath + @"\" + nazevSouboru;
      // For an existing file, None returns the path unchanged so the caller reads or overwrites
      // it, Delete removes the file, and AddIndex looks for a free numbered name. DeleteOrAddIndex
      // tries to delete and searches only if deletion throws.
      if (System.IO.File.Exists(fileName))
      {
        switch (fileExistsAction)
        {
          case FileExistsAction.Delete:
            InputOutputUtilities.DeleteFile(fileName);
            break;
          case FileExistsAction.DeleteOrAddIndex:
            try
            {
              // File.Delete throws when, for example, another process holds the file open; the
              // catch then falls back to numbering instead of failing.
              File.Delete(fileName);
            }
            catch (Exception)
            {

              int i = 1;
              do
              {
                // The number goes straight before the extension with no separator: a.xml becomes
                // a1.xml, then a2.xml, and so on until a name that does not exist is found.
                string newNazevSouboru = System.IO.Path.GetFileNameWithoutExtension(FileName) + i.ToString() + System.IO.Path.GetExtension(FileName);
                fileName = System.IO.Path.Combine(FilePath, newNazevSouboru);
                i++;
              } while (System.IO.File.Exists(fileName));
            }
            break;
          case FileExistsAction.AddIndex:
            // AddIndex never deletes; the existing file is kept and the first free index from 1 up
            // is returned.
            int j = 1;
            do
            {
              string newNazevSouboru = System.IO.Path.GetFileNameWithoutExtension(FileName) + j.ToString() + System.IO.Path.GetExtension(FileName);
              fileName = System.IO.Path.Combine(FilePath, newNazevSouboru);
              j++;
            } while (System.IO.File.Exists(fileName));
            break;
        }
      }
      // The returned path may point to a file that does not exist yet; this method never creates
      // the file itself.
      return fileName; 
    }

    /// <summary>
    /// Vraci cestu pro uloziste souboru v lokalnim user profilu
    /// </summary>
    public static string GetFileNameInUserLocal(string Folder, string FileName, FileExistsAction fileExistsAction)
    {
      // Uses the local, non-roaming application-data folder with a caller-given relative Folder,
      // and makes no AppDomain lookup.
      string Local = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
      string Localfolder = System.IO.Path.Combine(Local, Folder);
      if (!System.IO.Directory.Exists(Localfolder))
      {
        string[] namefolders = Folder.Split('\\');
        string pathstring = Local;
        for (int i = 0; i <= namefolders.Length - 1; i++)
        {
          // Segments are appended with a backslash from the local folder root, creating each
          // missing level; example: Folder A\B creates Local\A and then Local\A\B as needed.
          pathstring = pathstring + @"\" + namefolders[i];

          if (!System.IO.Directory.Exists(pathstring))
          {
            System.IO.Directory.CreateDirectory(pathstring);
          }
        }
      }
      string result = System.IO.Path.Combine(Localfolder, FileName);

      //Pokud jiz soubor existuje, tak vymazu jei navazuji na platnou metodu Delete
      if (System.IO.File.Exists(result) && fileExistsAction == FileExistsAction.Delete)
      {
        InputOutputUtilities.DeleteFile(result);
      }
      // Only the Delete action has an effect in this method; for any other action an existing file
      // is left in place and its path returned.
      return result;
    }

    /// <summary>
    /// Ulozeni nazvu souboru a jeho aktivace 
    /// </summary>
    public static string GetFileNameInFolder(string FileName, string Folder, FileExistsAction fileExistsAction)
    {
      // Folder is used as a complete path as given, with no application-data prefix.
      string FilePath = Folder;
      if (!System.IO.Directory.Exists(FilePath))
      {
        string[] FolderNames = Folder.Split('\\');
        string pathString = Folder;
        for (int i = 0; i <= FolderNames.Length - 1; i++)
        {
          // The walk starts from the first segment, so for C:\data\x the checks run on C:, then
          // C:\data, then C:\data\x.
          pathString = i == 0 ? FolderNames[0] : pathString + @"\" + FolderNames[i];
          if (!System.IO.Directory.Exists(pathString))
          {
            System.IO.Directory.CreateDirectory(pathString);
          }
        }
      }
      //Pokud jiz soubor existuje, tak jej odstraníme nebo upravíme dle požadavku
      string fileName = FilePath + @"\" + FileName;
      // Same existing-file handling as GetFileName, with numbered names placed in Folder.
      if (System.IO.File.Exists(fileName))
      {
        switch (fileExistsAction)
        {
          case FileExistsAction.Delete:
            InputOutputUtilities.DeleteFile(fileName);
            break;
          case FileExistsAction.DeleteOrAddIndex:
            try
            {
              File.Delete(fileName);
            }
            catch (Exception)
            {

              int i = 1;
              do
              {
                string newNazevSouboru = System.IO.Path.GetFileNameWithoutExtension(FileName) + i.ToString() + System.IO.Path.GetExtension(FileName);
                fileName = System.IO.Path.Combine(Folder, newNazevSouboru);
                i++;
              } while (System.IO.File.Exists(fileName));
            }
            break;
          case FileExistsAction.AddIndex:
            int j = 1;
            do
            {
              string newNazevSouboru = System.IO.Path.GetFileNameWithoutExtension(FileName) + j.ToString() + System.IO.Path.GetExtension(FileName);
              fileName = System.IO.Path.Combine(Folder, newNazevSouboru);
              j++;
            } while (System.IO.File.Exists(fileName));
            break;
        }
      }
      return fileName;
    }

    /// <summary>
    /// Returns the product-level folder name, the AppDomain value if set and otherwise the resource
    /// default; it is the same value the path builders use for their first level.
    /// </summary>
    public static string GetToolNameFolderName()
    {
      string ProductName = Utilities.Properties.Resources.ApplicationData_ProductBR21;
      return ConfigAppDomain.GetValue("ApplicationData_ProductBR21", ProductName);
    }

    /// <summary>
    /// Vraci cestu pro uloziste souboru v lokalnim user profilu
    /// </summary>
    public static string GetFolderNameInFolder(string FolderName, string Folder, FileExistsAction fileExistsAction)
    {
      // Folder is taken as the starting point and the levels of FolderName are created beneath it.
      // Example: Folder D:\w and FolderName a\b create D:\w\a and D:\w\a\b as needed.
      string FileNameInFolder = System.IO.Path.Combine(Folder, FolderName);
      if (!System.IO.Directory.Exists(FileNameInFolder))
      {
        string[] FolderNames = FolderName.Split('\\');
        string pathString = Folder;
        for (int i = 0; i <= FolderNames.Length - 1; i++)
        {
          pathString = pathString + @"\" + FolderNames[i];
          if (!System.IO.Directory.Exists(pathString))
          {
            System.IO.Directory.CreateDirectory(pathString);
          }
        }
      }
      return FileNameInFolder;
    }

    /// <summary>
    /// Ulozeni nazvu souboru a jeho aktivace 
    /// </summary>
    public static string GetFileNameInToolsFolder(string FileName, FileExistsAction fileExistsAction)
    {
      // Works at the product level only: the file sits directly in the product folder with no tool
      // subfolder, and a product name containing backslashes creates each of its levels.
      string AplicationData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      string ProductName = Utilities.Properties.Resources.ApplicationData_ProductBR21;
      string UserProductName = ConfigAppDomain.GetValue("ApplicationData_ProductBR21",ProductName);
      string FilePath = System.IO.Path.Combine(AplicationData, UserProductName);
      if (!System.IO.Directory.Exists(FilePath))
      {
        string[] FolderNames = UserProductName.Split('\\');
        string pathString = AplicationData;
        for (int i = 0; i <= FolderNames.Length - 1; i++)
        {
          pathString = pathString + @"\" + FolderNames[i];
          if (!System.IO.Directory.Exists(pathString))
          {
            System.IO.Directory.CreateDirectory(pathString);
          }
        }
      }
      //Pokud jiz soubor existuje, tak jej odstraníme nebo upravíme dle požadavku
      string fileName = FilePath + @"\" + FileName;
      // Same existing-file handling as GetFileName, except that FileName is not passed through
      // PrepareFileName here.
      if (System.IO.File.Exists(fileName))
      {
        switch (fileExistsAction)
        {
          case FileExistsAction.Delete:
            InputOutputUtilities.DeleteFile(fileName);
            break;
          case FileExistsAction.DeleteOrAddIndex:
            try
            {
              File.Delete(fileName);
            }
            catch (Exception)
            {

              int i = 1;
              do
              {
                string newNazevSouboru = System.IO.Path.GetFileNameWithoutExtension(FileName) + i.ToString() + System.IO.Path.GetExtension(FileName);
                fileName = System.IO.Path.Combine(FilePath, newNazevSouboru);
                i++;
              } while (System.IO.File.Exists(fileName));
            }
            break;
          case FileExistsAction.AddIndex:
            int j = 1;
            do
            {
              string newNazevSouboru = System.IO.Path.GetFileNameWithoutExtension(FileName) + j.ToString() + System.IO.Path.GetExtension(FileName);
              fileName = System.IO.Path.Combine(FilePath, newNazevSouboru);
              j++;
            } while (System.IO.File.Exists(fileName));
            break;
        }
      }
      return fileName;
    }

    /// <summary>
    /// Serializovani dat do souboru pro aplikaci
    /// </summary>
    public static void SerializeXml(object oSerializationObject, string sFileName)
    {
      // Passing true resolves with Delete, so any previous file is removed before Serializer
      // writes the new one; the product\tool folders are created if missing.
      string fileName = GetFileName(sFileName, true);
    
      Serializer.SerializeXml(oSerializationObject, fileName);
    }



    /// <summary>
    /// Serializovani dat do souboru pro aplikaci
    /// </summary>
    public static void SerializeXml(object oSerializationObject, string sFileName, string productFolder, string subProductFolder)
    {
      string fileName;
      // Both folder names come from the caller and the AppDomain overrides are not consulted; the
      // levels are created below the roaming folder.
      string Path = System.IO.Path.Combine(productFolder, subProductFolder);
      string AplicationData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      string FilePath = System.IO.Path.Combine(AplicationData, Path);
      if (!System.IO.Directory.Exists(FilePath))
      {
        string[] FolderNames = Path.Split('\\');
        string pathString = AplicationData;
        for (int i = 0; i <= FolderNames.Length - 1; i++)
        {
          pathString = pathString + @"\" + FolderNames[i];
          if (!System.IO.Directory.Exists(pathString))
          {
            System.IO.Directory.CreateDirectory(pathString);
          }
        }
      }
      // GetFullPath with Delete removes an existing file at the target before writing.
      fileName = GetFullPath(FilePath, sFileName, FileExistsAction.Delete);
      Serializer.SerializeXml(oSerializationObject, fileName);
    }

    public static void DeleteFile(string sFileName)
    {
      // Resolving with true already applies the Delete action inside GetFileName, which also
      // creates any missing folders on the path.
      InputOutputUtilities.DeleteFile(GetFileName(sFileName, true));
    }

    /// <summary>
    /// Deserializovani dat do souboru pro aplikaci
    /// </summary>
    public static object DeserializeXml(System.Type oSerializationClass, string sFileName)
    {
      // Resolving with false means None, which keeps an existing file but still creates the
      // folders; a missing file gives null rather than an exception.
      string fileName = GetFileName(sFileName, false);

      if (File.Exists(fileName))
      {
        return Serializer.DeserializeXml(oSerializationClass, fileName);
      }
      return null;
    }

    public static object DeserializeXml(System.Type oSerializationClass, string sFileName, string productFolder, string subProductFolder)
    {
      string Path = System.IO.Path.Combine(productFolder, subProductFolder);
      string FilePath =  System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path);
      // No folder is created on this path, and a missing folder or file simply yields null.
      string fileName = GetFullPath(FilePath, sFileName, FileExistsAction.None);

      if (File.Exists(fileName))
      {
        return Serializer.DeserializeXml(oSerializationClass, fileName);
      }
      return null;
    }

    public static string GetFilePath(string sFileName, string productFolder, string subProductFolder)
    {
      string Path = System.IO.Path.Combine(productFolder, subProductFolder);
      string FilePath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path);
      // Builds the path with None, so no folder is created and no existing file is touched.
      return GetFullPath(FilePath, sFileName, FileExistsAction.None);
    }

    /// <summary>
    /// Joins folder and FileName with a backslash and applies the existing-file action; unlike the
    /// other builders, it creates no folders.
    /// </summary>
    public static string GetFullPath(string folder, string FileName, FileExistsAction fileExistsAction)
    {
      //Pokud jiz soubor existuje, tak jej odstraníme nebo upravíme dle požadavku
      string fileName = folder + @"\" + FileName;
      if (File.Exists(fileName))
      {
        switch (fileExistsAction)
        {
          case FileExistsAction.Delete:
            InputOutputUtilities.DeleteFile(fileName);
            break;
          case FileExistsAction.DeleteOrAddIndex:
            try
            {
              File.Delete(fileName);
            }
            catch (Exception)
            {

              int i = 1;
              do
              {
                string newNazevSouboru = System.IO.Path.GetFileNameWithoutExtension(FileName) + i.ToString() + System.IO.Path.GetExtension(FileName);
                fileName = System.IO.Path.Combine(folder, newNazevSouboru);
                i++;
              } while (System.IO.File.Exists(fileName));
            }
            break;
          case FileExistsAction.AddIndex:
            int j = 1;
            do
            {
              string newNazevSouboru = System.IO.Path.GetFileNameWithoutExtension(FileName) + j.ToString() + System.IO.Path.GetExtension(FileName);
              fileName = System.IO.Path.Combine(folder, newNazevSouboru);
              j++;
            } while (System.IO.File.Exists(fileName));
            break;
        }
      }
      return fileName;
    }

    public static bool CheckWritePermissionsInApplicationDataFolder()
    {
      bool check = true;
      string AplicationData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      // The probe uses the resource product and tool names directly and ignores any AppDomain
      // overrides.
      string Path = System.IO.Path.Combine(Utilities.Properties.Resources.ApplicationData_ProductBR21, Utilities.Properties.Resources.ApplicationData_SubProductBR21);
      string FilePath = System.IO.Path.Combine(AplicationData, Path);
      string fileName = FilePath + @"\test_Permissions.txt";
      // If that folder does not exist yet, the roaming folder itself is probed instead.
      if (System.IO.Directory.Exists(FilePath))
      {
        try
        {
          // FileMode.Create overwrites a probe file left over from an earlier run.
          using (FileStream fs = new FileStream(fileName, FileMode.Create))
          {
            using (TextWriter tw = new StreamWriter(fs))
            {
              tw.WriteLine("some text");
            }
          }
          // The probe counts as passed only if the delete succeeds too; an exception here also
          // makes the result false.
          File.Delete(fileName);
        }
        catch (UnauthorizedAccessException)
        {

          return false;
        }
        catch (Exception)
        {
          
          return false;
        }
      }
      else
      {
        fileName = AplicationData + @"\test_Permissions.txt";
        try
        {
          using (FileStream fs = new FileStream(fileName, FileMode.Create))
          {
            using (TextWriter tw = new StreamWriter(fs))
            {
              tw.WriteLine("sometext");
            }
          }
          File.Delete(fileName);
        }
        catch (UnauthorizedAccessException)
        {
          return false;
        }
        catch (Exception)
        {

          return false;
        }
      }

      return check;
    }


    public static bool CheckWritePermissionsInApplicationDataFolder(string folder)
    {
      bool check = true;
      string fileName = folder + @"\test_Permissions.txt";
      // When folder does not exist, nothing is probed and the result stays true.
      if (System.IO.Directory.Exists(folder))
      {
        try
        {
          using (FileStream fs = new FileStream(fileName, FileMode.Create))
          {
            using (TextWriter tw = new StreamWriter(fs))
            {
              tw.WriteLine("some text");
            }
          }
          File.Delete(fileName);
        }
        catch (UnauthorizedAccessException)
        {

          return false;
        }
        catch (Exception)
        {

          return false;
        }
      }

      return check;
    }



    /// <summary>
    /// Deserializovani dat do souboru pro aplikaci
    /// </summary>
    public static object DeserializeXml(System.Type oSerializationClass, string sFileName, bool catchExceptions)
    {
      try
      {
        
        // Any exception from path resolution or deserialization becomes null, so the caller cannot
        // tell a missing file from one that failed to load.
        string fileName = GetFileName(sFileName, false);

        if (File.Exists(fileName))
        {
          return Serializer.DeserializeXml(oSerializationClass, fileName);
        }
        return null;
      }
      catch (Exception)
      {
        
        return null;
      }
    }

    public static object DeserializeXmlFromPath(Type oSerializationClass, string fullPath, bool useCanDeserializeToCheck = false)
    {
      // The path is read exactly as given, with no name preparation, folder creation or AppDomain
      // lookup.
      if (File.Exists(fullPath))
      {
        return Serializer.DeserializeXml(oSerializationClass, fullPath, false, useCanDeserializeToCheck);
      }
      return null;
    }

    public static string GetFilePath(string sFileName)
    {
      // Resolves with None, so it creates the product\tool folders and returns the path whether or
      // not the file exists.
      return GetFileName(sFileName, false);
    }

    /// <summary>
    /// Ulozeni nazvu souboru a jeho aktivace 
    /// </summary>
    public static void RenameFile(string pathOld, string pathNew)
    {
      try
      {
        // Neither file is deleted ahead: File.Copy replaces an existing target only once the
        // source is there, and a file renamed to its own name stays as it is.
        string fileNameOld = GetFileName(pathOld, false);
        // Both names go through the same resolution, so a rename stays inside the product\tool
        // folder, and any subfolders in either name are created along the way.
        string fileNameNew = GetFileName(pathNew, false);
        if (fileNameOld == fileNameNew)
        {
          return;
        }

        File.Copy(fileNameOld, fileNameNew, true);

        // The old file is deleted only after the copy has succeeded, and a failure in either step
        // is silently ignored.
        File.Delete(fileNameOld);

      }
      catch (Exception)
      {

      }

    }

    /// <summary>
    /// Serializovani dat do souboru pro aplikaci
    /// </summary>
    public static void SerializeXmlWithPath(object oSerializationObject, string fullPath)
    {
      // No folder is created and no existing-file action is applied before the path goes to
      // Serializer.
      Serializer.SerializeXml(oSerializationObject, fullPath);
    }

    public static string GetFolderPath(string productFolder, string subProductFolder)
    {
      string Path = System.IO.Path.Combine(productFolder, subProductFolder);
      // Like GetFilePath, this skips the AppDomain overrides and creates nothing.
      return System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path);
    }

    public static void DeleteFileByFullPath(string fullPath)
    {
      try
      {
        // Any failure, such as a missing folder or a locked file, is ignored.
        File.Delete(fullPath);
      }
      catch (Exception)
      {


      }
    }


    /// <summary>
    /// Zkopiruje soubor z  FullPath do localid
    /// </summary>
    public static string CopyFile2IsolatedStorage(string sourceFullFileName, string destinationFileName)
    {
      // Resolving with true deletes any file already at the destination, so File.Copy without
      // overwrite can succeed.
      string exportFileName = GetFileName(destinationFileName, true);
      try
      {
        
        File.Copy(sourceFullFileName, exportFileName);
        return exportFileName;
      }
      catch
      {
      }
      // An empty string instead of a path signals that the copy failed.
      return string.Empty;
    }

    public static void SetLibraryPaths(UIControlledApplication application, string displayName, string libraryPath)
    {
      // Entries under the bare name and under the T4B and T4R prefixed names are removed and saved
      // first, and then the table is read again.
      RemoveFromLibraryPath(application, displayName);
      // Because the T4B entry was just removed, the loop matches only if that removal did not take
      // effect; otherwise control reaches the Add at the end.
      var libraryPaths = application.ControlledApplication.GetLibraryPaths();
      displayName = "T4B " + displayName;
      foreach (var lib in libraryPaths)
      {
        if (lib.Key.Equals(displayName))
        {
          if (!lib.Value.Equals(libraryPath))
          {
            // bypass walkaround od AU2011, kedy SetLibraryPaths vymaze jine cesty
            libraryPaths.Remove(lib);
            libraryPaths.Add(displayName, libraryPath);
            application.ControlledApplication.SetLibraryPaths(libraryPaths);
          }
          return;
        }
      }
      // The whole table is written back, so every other entry read above is kept.
      libraryPaths.Add(displayName, libraryPath);
      application.ControlledApplication.SetLibraryPaths(libraryPaths);
    }

    public static void RemoveLibraryPath(UIControlledApplication application, string displayName, string libraryPath)
    {
    }

    public static void RemoveFromLibraryPath(UIControlledApplication application, string displayName)
    {
      try
      {
        // Up to three keys are removed: the bare name and the name with the T4B or T4R prefix. The
        // table is written back only if at least one was removed, and any failure is swallowed.
        var libraryPaths = application.ControlledApplication.GetLibraryPaths();
        string prefixedName = "T4B " + displayName;
        bool save = false;
        if (libraryPaths.ContainsKey(displayName))
        {
          libraryPaths.Remove(displayName);
          save = true;
        }
        if (libraryPaths.ContainsKey(prefixedName))
        {
          libraryPaths.Remove(prefixedName);
          save = true;
        }
        prefixedName = "T4R " + displayName;
        if (libraryPaths.ContainsKey(prefixedName))
        {
          libraryPaths.Remove(prefixedName);
          save = true;
        }
        if (save)
        {
          application.ControlledApplication.SetLibraryPaths(libraryPaths);
        }
      }
      catch
      {
      }
    }

  
    /// <summary>
    /// Volby pro operace s ukladanim souboru, pokud jiz soubor je ulozen
    /// </summary>
    public enum FileExistsAction
    {
      /// <summary>
      /// Every builder leaves an existing file in place and returns its path unchanged.
      /// </summary>
      None,
      /// <summary>
      /// Deletes an existing file before the path is returned; this is the only action
      /// GetFileNameInUserLocal acts on.
      /// </summary>
      Delete,
      /// <summary>
      /// Tries to delete, and if that throws, returns the first free numbered name such as a1.xml.
      /// </summary>
      DeleteOrAddIndex,
      /// <summary>
      /// Keeps the existing file and returns the first free numbered name.
      /// </summary>
      AddIndex
    }
  }
}
