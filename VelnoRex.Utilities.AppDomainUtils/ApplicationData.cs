/*
 * Builds file and folder paths under the user's roaming application data folder, creates missing
 * folders along the way, and handles a target file that already exists by a FileExistsAction
 * policy. The product and sub-product folder names start from resource defaults, and
 * ConfigAppDomain.GetValue replaces them with values stored in the current AppDomain.
 * ConfigAppDomain.InitAppDomain or SetValue therefore has to run before these lookups for the
 * stored names to take effect. The XML serialize, deserialize, delete, rename and copy helpers
 * resolve their paths through GetFileName or GetFullPath before touching the file. The last
 * methods add or remove entries in Revit's library path table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

using VelnoRex.Utilities.Properties;
using VelnoRex.Utilities.SerializationUtils;
using VelnoRex.Utilities.WebUtils;

namespace VelnoRex.Utilities.AppDomainUtils
{
    public class ApplicationData
    {
        /// <summary>
        /// Policy for a target file that already exists. None returns the existing path unchanged
        /// and Delete removes the file. DeleteOrAddIndex tries to delete it and, if that fails,
        /// picks the first free name with a counter before the extension. AddIndex keeps the file
        /// and goes straight to that indexed name.
        /// </summary>
        public enum FileExistsAction { None, Delete, DeleteOrAddIndex, AddIndex }

        /// <summary>
        /// Maps true to FileExistsAction.Delete and false to None; with either value the folders
        /// are still created.
        /// </summary>
        public static string GetFileName(string FileName, bool DeleteIfExist)
        {
            return GetFileName(FileName, DeleteIfExist
                ? FileExistsAction.Delete
                : FileExistsAction.None);
        }

        /// <summary>
        /// Maps DeleteIfExist onto Delete or None in the same way, for the folder one level up that
        /// has no sub-product level.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, bool DeleteIfExist)
        {
            return GetFileNameInToolsFolder(FileName, DeleteIfExist
                ? FileExistsAction.Delete
                : FileExistsAction.None);
        }

        /// <summary>
        /// Returns AppData\product\sub-product without creating it. Each name starts from its
        /// resource default and is replaced by the AppDomain value under the matching key when one
        /// is set. The _HACK key is read last, so when it is set it wins over both sub-product
        /// values.
        /// </summary>
        public static string GetApplicationDataAndToolFolder()
        {
            var applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            var product = Resources.ApplicationData_ProductF29;
            var subproduct = Resources.ApplicationData_SubProductF29;

            var productF29 = ConfigAppDomain.GetValue("ApplicationData_ProductF29", product);
            var subproductF29 = ConfigAppDomain.GetValue("ApplicationData_SubProductF29", subproduct);
            subproductF29 = ConfigAppDomain.GetValue("ApplicationData_SubProductF29_HACK", subproductF29);

            var pathToAdd = Path.Combine(productF29, subproductF29);
            return Path.Combine(applicationDataPath, pathToAdd);
        }

        /// <summary>
        /// Appends folderName to the folder from GetApplicationDataAndToolFolder() and creates it
        /// when missing; pass false to get only the path.
        /// </summary>
        public static string GetFolderInApplicationDataAndToolFolder(string folderName, bool createIfNotExist = true)
        {
            var applicationDataPath = GetApplicationDataAndToolFolder();
            applicationDataPath = Path.Combine(applicationDataPath, folderName);

            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(applicationDataPath))
            {
                InputOutputUtilities.CreateDirectory(applicationDataPath);
            }

            return applicationDataPath;
        }


        /// <summary>
        /// Uses toolName in place of the sub-product, so the result is AppData\product\toolName,
        /// and the product part still honours the AppDomain override. Unlike
        /// GetFolderInApplicationDataAndToolFolder, folder creation is off by default.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string toolName, bool createIfNotExist = false)
        {
            var applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var product = Resources.ApplicationData_ProductF29;

            var productF29 = ConfigAppDomain.GetValue("ApplicationData_ProductF29", product);

            var subproductF29 = toolName;
            var pathToAdd = Path.Combine(productF29, subproductF29);
            var result = Path.Combine(applicationDataPath, pathToAdd);

            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(result))
            {
                InputOutputUtilities.CreateDirectory(result);
            }

            return result;
        }

        /// <summary>
        /// Takes both folder names literally, with no resource or AppDomain lookup and no folder
        /// creation.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string t4rName, string toolWithVersionName)
        {
            return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    t4rName,
                    toolWithVersionName);
        }

        /// <summary>
        /// Returns AppData\product only; Path.Combine with a single argument returns that argument.
        /// </summary>
        public static string GetApplicationData()
        {
            var applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            var product = Resources.ApplicationData_ProductF29;

            var productF29 = ConfigAppDomain.GetValue("ApplicationData_ProductF29", product);

            var pathToAdd = Path.Combine(productF29);
            return Path.Combine(applicationDataPath, pathToAdd);
        }

        /// <summary>
        /// Main path resolver for files under AppData\product\sub-product. FileName may carry
        /// subfolders, and those become part of the directory that gets created. The result is a
        /// full path. Depending on fileExistsAction, an existing file at that path is deleted or
        /// bypassed by an indexed name. No file is created here; the caller writes to the returned
        /// path.
        /// </summary>
        public static string GetFileName(string FileName, FileExistsAction fileExistsAction)
        {


            FileName = StringUtils.PrepareFileName(FileName);
            var applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            var product = Resources.ApplicationData_ProductF29;
            var subproduct = Resources.ApplicationData_SubProductF29;

            var productF29 = ConfigAppDomain.GetValue("ApplicationData_ProductF29", product);

            var subproductF29 = ConfigAppDomain.GetValue("ApplicationData_SubProductF29", subproduct);
            // Example: when the AppDomain key ApplicationData_SubProductF29 holds "CLT", the
            // static-folder key is read instead. If that key is not set, the fallback is the
            // resource sub-product, not the value read just above.
            if (ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
            {
                // update path to static folder
                subproductF29 = ConfigAppDomain.GetValue("ApplicationData_SubProductF29StaticFolder", subproduct);
            }
            // Read last, so when set it overrides both the normal and the static-folder choice.
            subproductF29 = ConfigAppDomain.GetValue("ApplicationData_SubProductF29_HACK", subproductF29);



            var pathToAdd = Path.Combine(productF29, subproductF29);
            var relativeFilePath = Path.Combine(pathToAdd, FileName);

            // Add if Path Not Found

            var fileName = Path.GetFileName(relativeFilePath);
            // Splitting the combined path again moves any subfolders contained in FileName into
            // pathToAdd, so they are created below as well. With product "P", sub-product "S" and
            // FileName "logs\a.xml", pathToAdd is "P\S\logs" and fileName is "a.xml".
            pathToAdd = Path.GetDirectoryName(relativeFilePath);

            var path = Path.Combine(applicationDataPath, pathToAdd);

            if (!Directory.Exists(path))
            {
                // Walks the relative levels from AppData downward and creates each one that is
                // missing; the split is on backslash only.
                var paths = pathToAdd.Split('\\');

                var currentPath = applicationDataPath;
                foreach (var part in paths)
                {
                    currentPath = Path.Combine(currentPath, part);
                    if (!Directory.Exists(currentPath))
                    {
                        Directory.CreateDirectory(currentPath);
                    }
                }
            }

            // Prepare Path Name to File Name

            var fileFullName = path + @"\" + fileName;

            // Chek file Exist
            if (File.Exists(fileFullName))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fileFullName);
                        break;
                    // A delete that throws, for example on a file that is open elsewhere, falls
                    // back to the indexed name search; the catch covers every exception type.
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fileFullName);
                        }
                        catch (Exception)
                        {
                            var x = 1;
                            // The counter starts at 1 and goes before the extension. With "a.xml"
                            // and "a1.xml" present, the loop tries "a1.xml", then "a2.xml", and
                            // stops at the first name that does not exist. The stem comes from
                            // FileName without its folders, and path already holds those folders,
                            // so the indexed file lands next to the original.
                            do
                            {
                                var newFileName = Path.GetFileNameWithoutExtension(FileName) +
                                                  x.ToString() +
                                                  Path.GetExtension(FileName);


                                fileFullName = Path.Combine(path, newFileName);
                                x++;
                            } while (File.Exists(fileFullName));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        // Unlike DeleteOrAddIndex, the existing file is kept and the indexed
                        // search runs at once.
                        var i = 1;
                        do
                        {
                            var newFileName = Path.GetFileNameWithoutExtension(FileName) +
                                              i.ToString() +
                                              Path.GetExtension(FileName);


                            fileFullName = Path.Combine(path, newFileName);
                            i++;
                        } while (File.Exists(fileFullName));

                        break;
                }
            }

            return fileFullName;
        }

        /// <summary>
        /// Resolves Folder\FileName under the local, non-roaming application data folder and
        /// creates Folder level by level. Only Delete is applied to an existing file; every other
        /// action returns the existing path as is.
        /// </summary>
        public static string GetFileNameInUserLocal(string Folder, string FileName, FileExistsAction fileExistsAction)
        {
            var userLocalPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);


            // Add if Path Not Found

            var path = Path.Combine(userLocalPath, Folder);
            if (!Directory.Exists(path))
            {
                var paths = Folder.Split('\\');

                var currentPath = userLocalPath;
                for (var index = 0; index < paths.Length; index++)
                {
                    var part = paths[index];
                    currentPath = currentPath + @"\" + part;
                    if (!Directory.Exists(currentPath))
                    {
                        Directory.CreateDirectory(currentPath);
                    }
                }
            }

            // Prepare Path Name to File Name
            var fileFullName = Path.Combine(path, FileName);

            // Chek file Exist
            if (File.Exists(fileFullName))
            {
                if (fileExistsAction == FileExistsAction.Delete)
                {
                    InputOutputUtilities.DeleteFile(fileFullName);
                }
            }

            return fileFullName;
        }

        /// <summary>
        /// Folder is an absolute base and FileName may be a relative path with subfolders. The
        /// existence test checks the file's own directory. Substring up to and including the last
        /// backslash gives "sub\" for "sub\a.txt", and "" when FileName has no backslash, which
        /// makes the test check Folder itself.
        /// </summary>
        public static string GetFileNameInFolder(string FileName, string Folder, FileExistsAction fileExistsAction)
        {
            var path = Folder;
            if (!Directory.Exists(path + @"\" + FileName.Substring(0, FileName.LastIndexOf('\\') + 1)))
            {
                // Folder and the subfolders of FileName are created when the file's own folder is
                // missing.
                var paths = FileName.Split('\\');

                var currentPath = Folder;
                Directory.CreateDirectory(currentPath);
                // Stops before the last segment because that segment is the file name itself.
                for (var index = 0; index < paths.Length - 1; index++)
                {
                    var part = paths[index];
                    currentPath = currentPath + @"\" + part;
                    if (!Directory.Exists(currentPath))
                    {
                        Directory.CreateDirectory(currentPath);
                    }
                }
            }

            // Prepare Path Name to File Name
            var fileFullName = path + @"\" + FileName;

            // Chek file Exist
            if (File.Exists(fileFullName))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fileFullName);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fileFullName);
                        }
                        catch (Exception)
                        {
                            var x = 1;
                            do
                            {
                                var newFileName = Path.GetFileNameWithoutExtension(FileName) +
                                                  x.ToString() +
                                                  Path.GetExtension(FileName);


                                // Combining with FileName's directory keeps the indexed name in
                                // the same subfolder: "sub\a.txt" becomes Folder\sub\a1.txt.
                                fileFullName = Path.Combine(path, Path.GetDirectoryName(FileName), newFileName);
                                x++;
                            } while (File.Exists(fileFullName));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        var i = 1;
                        do
                        {
                            var newFileName = Path.GetFileNameWithoutExtension(FileName) +
                                              i.ToString() +
                                              Path.GetExtension(FileName);


                            fileFullName = Path.Combine(path, Path.GetDirectoryName(FileName), newFileName);
                            i++;
                        } while (File.Exists(fileFullName));

                        break;
                }
            }

            return fileFullName;
        }

        public static string GetToolNameFolderName()
        {
            var product = Resources.ApplicationData_ProductF29;

            return ConfigAppDomain.GetValue("ApplicationData_ProductF29", product);
        }

        /// <summary>
        /// Returns Folder\FolderName and creates each missing level of FolderName below Folder; an
        /// existing folder is returned as is.
        /// </summary>
        public static string GetFolderNameInFolder(string FolderName, string Folder, FileExistsAction fileExistsAction)
        {
            var path = Path.Combine(Folder, FolderName);
            if (!Directory.Exists(path))
            {
                var paths = FolderName.Split('\\');

                var currentPath = Folder;
                for (var index = 0; index < paths.Length; index++)
                {
                    var part = paths[index];
                    currentPath = currentPath + @"\" + part;
                    if (!Directory.Exists(currentPath))
                    {
                        Directory.CreateDirectory(currentPath);
                    }
                }
            }


            return path;
        }

        /// <summary>
        /// Resolves the file directly under AppData\product, skipping the sub-product level. The
        /// product name may itself contain backslash-separated levels, which are created one by
        /// one. FileName is used as given, without the PrepareFileName step that GetFileName
        /// applies.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, FileExistsAction fileExistsAction)
        {
            var applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // Add if Path Not Found
            var product = Resources.ApplicationData_ProductF29;

            var productF29 = ConfigAppDomain.GetValue("ApplicationData_ProductF29", product);

            var path = Path.Combine(applicationDataPath, productF29);
            if (!Directory.Exists(path))
            {
                var paths = productF29.Split('\\');

                var currentPath = applicationDataPath;
                foreach (var part in paths)
                {
                    currentPath = currentPath + @"\" + part;
                    if (!Directory.Exists(currentPath))
                    {
                        Directory.CreateDirectory(currentPath);
                    }
                }
            }

            // Prepare Path Name to File Name
            var fileFullName = path + @"\" + FileName;

            // Chek file Exist
            if (File.Exists(fileFullName))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fileFullName);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fileFullName);
                        }
                        catch (Exception)
                        {
                            var x = 1;
                            do
                            {
                                var newFileName = Path.GetFileNameWithoutExtension(FileName) +
                                                  x.ToString() +
                                                  Path.GetExtension(FileName);


                                fileFullName = Path.Combine(path, newFileName);
                                x++;
                            } while (File.Exists(fileFullName));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        var i = 1;
                        do
                        {
                            var newFileName = Path.GetFileNameWithoutExtension(FileName) +
                                              i.ToString() +
                                              Path.GetExtension(FileName);


                            fileFullName = Path.Combine(path, newFileName);
                            i++;
                        } while (File.Exists(fileFullName));

                        break;
                }
            }

            return fileFullName;
        }

        /// <summary>
        /// Resolves the name with Delete, so any earlier file is removed and the folders exist
        /// before the serializer writes.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName)
        {
            var fileName = GetFileName(sFileName, true);
            Serializer.SerializeXml(oSerializationObject, fileName);
        }

        /// <summary>
        /// Uses the given product and sub-product names directly, bypassing resources and AppDomain
        /// overrides. It creates each missing level and then lets GetFullPath delete an existing
        /// file before writing.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName, string productFolder, string subProductFolder)
        {
            var path = Path.Combine(productFolder, subProductFolder);


            var applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            var pathToAdd = Path.Combine(applicationDataPath, path);

            if (!Directory.Exists(pathToAdd))
            {
                var paths = path.Split('\\');

                var currentPath = applicationDataPath;
                foreach (var part in paths)
                {
                    currentPath = currentPath + @"\" + part;
                    if (!Directory.Exists(currentPath))
                    {
                        Directory.CreateDirectory(currentPath);
                    }
                }
            }


            var fileFullName = GetFullPath(pathToAdd, sFileName, FileExistsAction.Delete);

            Serializer.SerializeXml(oSerializationObject, fileFullName);
        }

        /// <summary>
        /// Resolving with true already deletes an existing file and creates the folders; the next
        /// call then targets that same path.
        /// </summary>
        public static void DeleteFile(string sFileName)
        {
            var fileName = GetFileName(sFileName, true);
            InputOutputUtilities.DeleteFile(fileName);
        }

        /// <summary>
        /// Resolving with None leaves any existing file in place but still creates missing folders.
        /// A missing file yields null instead of an exception.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName)
        {
            var fileName = GetFileName(sFileName, false);
            if (File.Exists(fileName))
            {
                return Serializer.DeserializeXml(oSerializationClass, fileName, false, false);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the single-name overload, this resolves the path without creating folders; a
        /// missing file yields null.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, string productFolder, string subProductFolder)
        {
            var path = Path.Combine(productFolder, subProductFolder);

            var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), path);
            var fileFullName = GetFullPath(folderPath, sFileName, FileExistsAction.None);

            if (File.Exists(fileFullName))
            {
                return Serializer.DeserializeXml(oSerializationClass, fileFullName, false, false);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the path and applies None, so the only disk access is the existence check inside
        /// GetFullPath.
        /// </summary>
        public static string GetFilePath(string sFileName, string productFolder, string subProductFolder)
        {
            var path = Path.Combine(productFolder, subProductFolder);

            var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), path);
            return GetFullPath(folderPath, sFileName, FileExistsAction.None);

        }

        /// <summary>
        /// Joins folder and FileName with a backslash and applies fileExistsAction. It creates no
        /// folders, so callers create them first where needed. Indexed names use only FileName's
        /// stem and extension, so they land directly in folder.
        /// </summary>
        public static string GetFullPath(string folder, string FileName, FileExistsAction fileExistsAction)
        {
            var fileFullName = folder + @"\" + FileName;

            if (File.Exists(fileFullName))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fileFullName);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fileFullName);
                        }
                        catch (Exception)
                        {
                            var x = 1;
                            do
                            {
                                var newFileName = Path.GetFileNameWithoutExtension(FileName) +
                                                  x.ToString() +
                                                  Path.GetExtension(FileName);


                                fileFullName = Path.Combine(folder, newFileName);
                                x++;
                            } while (File.Exists(fileFullName));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        var i = 1;
                        do
                        {
                            var newFileName = Path.GetFileNameWithoutExtension(FileName) +
                                              i.ToString() +
                                              Path.GetExtension(FileName);


                            fileFullName = Path.Combine(folder, newFileName);
                            i++;
                        } while (File.Exists(fileFullName));

                        break;
                }
            }

            return fileFullName;
        }

        /// <summary>
        /// Tests write access by creating and deleting test_Permissions.txt. The folder comes from
        /// the resource names only, not from the AppDomain overrides. When that folder does not
        /// exist yet, the test runs in the application data root instead. Any exception counts as
        /// no permission.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder()
        {
            var applicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);


            var pathToAdd = Path.Combine(Resources.ApplicationData_ProductF29, Resources.ApplicationData_SubProductF29);
            var pathFull = Path.Combine(applicationDataPath, pathToAdd);

            var path = pathFull + @"\test_Permissions.txt";

            if (Directory.Exists(pathFull))
            {
                try
                {
                    // FileMode.Create overwrites an existing test file of the same name.
                    using (var stream = new FileStream(path, FileMode.Create))
                    {
                        using (TextWriter writer = new StreamWriter(stream))
                        {
                            writer.WriteLine("some text");
                        }
                    }

                    File.Delete(path);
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
                path = applicationDataPath + @"\test_Permissions.txt";
                try
                {
                    using (var stream = new FileStream(path, FileMode.Create))
                    {
                        using (TextWriter writer = new StreamWriter(stream))
                        {
                            writer.WriteLine("sometext");
                        }
                    }

                    File.Delete(path);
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

            return true;
        }

        /// <summary>
        /// Same test for a given folder; when the folder does not exist, no write is tried and the
        /// result is true.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder(string folder)
        {
            var path = folder + @"\test_Permissions.txt";

            if (Directory.Exists(folder))
            {
                try
                {
                    using (var stream = new FileStream(path, FileMode.Create))
                    {
                        using (TextWriter writer = new StreamWriter(stream))
                        {
                            writer.WriteLine("some text");
                        }
                    }

                    File.Delete(path);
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
            return true;
        }


        #region Non standart Methodes


        /// <summary>
        ///     Deserialize XMl
        /// </summary>
        /// <param name="oSerializationClass">typeof(SetSerialization)</param>
        /// <param name="sFileName">file name in application data folder</param>
        /// <param name="catchExceptions"></param>
        /// <returns></returns>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, bool catchExceptions)
        {
            // The when filter catches only when catchExceptions is true. With false, errors from
            // path resolution or deserialization reach the caller unchanged.
            try
            {
                var fileName = GetFileName(sFileName, false);
                if (File.Exists(fileName))
                {
                    return Serializer.DeserializeXml(oSerializationClass, fileName, false, false);
                }

                return null;
            }
            catch (Exception) when (catchExceptions)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes a full path, so no folder lookup or creation happens. useCanDeserializeToCheck
        /// fills the argument position that the other overloads set to false.
        /// </summary>
        public static object DeserializeXmlFromPath(Type oSerializationClass, string fullPath, bool useCanDeserializeToCheck = false)
        {
            if (File.Exists(fullPath))
            {
                return Serializer.DeserializeXml(oSerializationClass, fullPath, false, useCanDeserializeToCheck);
            }
            else
            {

                return null;
            }

        }



        /// <summary>
        /// Resolves with None, so the folders are created but an existing file is left alone.
        /// </summary>
        public static string GetFilePath(string sFileName)
        {
            return GetFileName(sFileName, false);
        }

        /// <summary>
        ///     grab sFileName create new File and delete old file
        /// </summary>
        /// <param name="pathOld"></param>
        /// <param name="pathNew"></param>
        public static void RenameFile(string pathOld, string pathNew)
        {
            // The source is resolved without deleting anything. The destination is resolved with
            // Delete, so File.Copy, which throws on an existing target when overwrite is not
            // requested, can succeed. The source is deleted only after the copy. Any exception
            // ends the method silently, so if only the delete fails, both files remain.
            try
            {
                var sourceFileName = GetFileName(pathOld, false);
                var destinationFileName = GetFileName(pathNew, true);

                File.Copy(sourceFileName, destinationFileName);
                File.Delete(sourceFileName);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        ///     Serialize XML
        /// </summary>
        /// <param name="oSerializationObject">BLSet</param>
        /// <param name="fullPath">full path to file</param>
        public static void SerializeXmlWithPath(object oSerializationObject, string fullPath)
        {
            Serializer.SerializeXml(oSerializationObject, fullPath);
        }

        public static void SerializeXmlWithPreservedDates(object oSerializationObject, string fullPath)
        {
            // An existing file is rewritten through a temporary file, so its original creation and
            // last-write times can be set on the new content before that content replaces the
            // target.
            if (File.Exists(fullPath))
            {
                try
                {
                    //create temp
                    var sourceFileName = VelnoRex.Utilities.FileUtils.FileNameUtils.GetFileTempName(fullPath);
                    // Both times are read before serializing, while fullPath still holds the old
                    // content.
                    var lastWriteTime = VelnoRex.Utilities.FileUtils.FileInfoUtils.GetLastWriteTime(fullPath);
                    var creationTime = VelnoRex.Utilities.FileUtils.FileInfoUtils.GetCreationTime(fullPath);

                    Serializer.SerializeXml(oSerializationObject, sourceFileName);
                    VelnoRex.Utilities.FileUtils.FileInfoUtils.SetCreationTime(sourceFileName, creationTime);
                    VelnoRex.Utilities.FileUtils.FileInfoUtils.SetLastWriteTime(sourceFileName, lastWriteTime);
                    // The temporary file is copied over fullPath rather than moved, then deleted.
                    InputOutputUtilities.CopyFile(sourceFileName, fullPath);

                    InputOutputUtilities.DeleteFile(sourceFileName);
                }
                catch
                {
                    // The fallback writes straight to fullPath, so the original times are not
                    // carried over.
                    Serializer.SerializeXml(oSerializationObject, fullPath);
                }
            }
            else
            {
                Serializer.SerializeXml(oSerializationObject, fullPath);
            }
        }





        /// <summary>
        /// get folder path in Application Data
        /// </summary>
        /// <param name="productFolder"></param>
        /// <param name="subProductFolder"></param>
        /// <returns></returns>
        public static string GetFolderPath(string productFolder, string subProductFolder)
        {
            // Returns a path only; nothing is created or checked.
            var path = Path.Combine(productFolder, subProductFolder);

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), path);
        }


        /// <summary>
        ///     Delete File, ignoring errors
        /// </summary>
        /// <param name="fullPath">Full Path To File</param>
        public static void DeleteFileByFullPath(string fullPath)
        {
            // Every exception is swallowed, so the caller cannot tell whether the file is gone.
            try
            {
                File.Delete(fullPath);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        ///     copy File to application data folder
        /// </summary>
        /// <param name="sourceFullFileName"></param>
        /// <param name="destinationFileName"></param>
        /// <returns>
        ///     destanation File Path
        /// </returns>
        public static string CopyFile2IsolatedStorage(string sourceFullFileName, string destinationFileName)
        {
            // Copies into the roaming application data folder through GetFileName with Delete, so
            // an older copy is removed first. Returns the destination path, or an empty string
            // when the copy throws.
            var destinationFullName = GetFileName(destinationFileName, true);
            try
            {
                File.Copy(sourceFullFileName, destinationFullName);
                return destinationFullName;
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// set Library Paths
        /// </summary>
        /// <param name="application"></param>
        /// <param name="displayName"></param>
        /// <param name="libraryPath"></param>
        public static void SetLibraryPaths(Autodesk.Revit.UI.UIControlledApplication application, string displayName, string libraryPath)
        {
            // Removing first clears the entries under the bare name and the "T4B " and "T4R "
            // prefixed keys and writes the table back; the list is then read again.
            RemoveFromLibraryPath(application, displayName);
            var libs = application.ControlledApplication.GetLibraryPaths();

            displayName = "T4B " + displayName;
            // If the "T4B " key is still present, it is replaced only when its path differs, and
            // the method returns either way. Returning right after changing libs also ends the
            // foreach, whose enumerator would throw if advanced after the collection changed.
            foreach (var lib in libs)
            {
                if (lib.Key.Equals(displayName))
                {
                    if (!lib.Value.Equals(libraryPath))
                    {
                        libs.Remove(lib);
                        libs.Add(displayName, libraryPath);
                        application.ControlledApplication.SetLibraryPaths(libs);
                    }

                    return;
                }
            }

            // When no key matches, the entry is added and the whole table is written back.
            libs.Add(displayName, libraryPath);
            application.ControlledApplication.SetLibraryPaths(libs);
        }

        /// <summary>
        /// remove library path
        /// </summary>
        /// <param name="application"></param>
        /// <param name="displayName"></param>
        /// <param name="libraryPath"></param>
        public static void RemoveLibraryPath(Autodesk.Revit.UI.UIControlledApplication application, string displayName, string libraryPath)
        {
        }

        /// <summary>
        /// remove library path
        /// </summary>
        /// <param name="application"></param>
        /// <param name="displayName"></param>
        public static void RemoveFromLibraryPath(Autodesk.Revit.UI.UIControlledApplication application, string displayName)
        {
            // Removes the bare display name and the "T4B " and "T4R " prefixed keys. The table is
            // written back only when at least one key was removed, and every exception is
            // swallowed.
            try
            {
                var libs = application.ControlledApplication.GetLibraryPaths();

                var displayNameT4B = "T4B " + displayName;
                var remove = false;
                // remove from older
                {
                    if (libs.ContainsKey(displayName))
                    {
                        libs.Remove(displayName);
                        remove = true;
                    }

                    if (libs.ContainsKey(displayNameT4B))
                    {
                        libs.Remove(displayNameT4B);
                        remove = true;
                    }
                }

                var displayNameT4R = "T4R " + displayName;
                // remove T4R
                {
                    if (libs.ContainsKey(displayNameT4R))
                    {
                        libs.Remove(displayNameT4R);
                        remove = true;
                    }
                }

                if (remove)
                {
                    application.ControlledApplication.SetLibraryPaths(libs);
                }
            }
            catch { }
        }
        #endregion
    }

}
