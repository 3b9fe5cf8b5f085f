/*
 * Builds file and folder paths under the user's roaming or local application-data folder, creates
 * any missing folder levels, and handles clashes with an existing file. It then reads and writes
 * XML through Serializer at those paths. The product and sub-product folder names start as
 * resource strings and are overridden by values stored in the AppDomain through ConfigAppDomain,
 * so those values must be set before a path is built or the resource defaults apply. Most path
 * builders follow one sequence: combine the base, product and sub-product folders, create each
 * missing level, append the file name, then apply a FileExistsAction. A final group edits the
 * library-path dictionary of the UI-controlled application passed in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelteRio.Utilities.SerializationUtils;
using System.Xml.Serialization;

namespace SelteRio.Utilities.AppDomainUtils
{
    public class ApplicationData
    {
        /// <summary>
        /// Chooses what the switch-based path builders do when the computed file already exists.
        /// None returns the path unchanged and Delete removes the file. AddIndex always moves to
        /// the first free indexed name. DeleteOrAddIndex tries File.Delete and falls back to an
        /// indexed name only when that call throws, for example on a locked file.
        /// </summary>
        public enum FileExistsAction
        {
            None,
            Delete,
            DeleteOrAddIndex,
            AddIndex
        }

        /// <summary>
        /// Maps the boolean onto Delete or None. Passing true removes an existing file before its
        /// path is returned, and the XML write, rename and copy helpers below rely on that.
        /// </summary>
        public static string GetFileName(string FileName, bool DeleteIfExist)
        {
            return GetFileName(FileName, DeleteIfExist? FileExistsAction.Delete : FileExistsAction.None);
        }

        /// <summary>
        /// Uses the same boolean mapping as GetFileName, but the file goes directly into the
        /// configured product folder with no sub-product level.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, bool DeleteIfExist)
        {
            return GetFileNameInToolsFolder(FileName, DeleteIfExist ? FileExistsAction.Delete : FileExistsAction.None);
        }

        /// <summary>
        /// Resolves the folder name in three layers. The resource defaults come first, then the
        /// AppDomain values for product and sub-product, and finally the ..._HACK key, which wins
        /// over both sub-product values when it is set. Example: product P and sub-product S give
        /// ApplicationData\P\S. The folder is not created here.
        /// </summary>
        public static string GetApplicationDataAndToolFolder()
        {
            string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string productFolder = Properties.Resources.ApplicationData_ProductH8;
            string subProductFolder = Properties.Resources.ApplicationData_SubProductH8;
            string productFolder_Global = ConfigAppDomain.GetValue("ApplicationData_ProductH8", productFolder);
            string subProductFolder_Global = ConfigAppDomain.GetValue("ApplicationData_SubProductH8", subProductFolder);
            subProductFolder_Global = ConfigAppDomain.GetValue("ApplicationData_SubProductH8_HACK", subProductFolder_Global);

            string projectsFolder = Path.Combine(productFolder_Global, subProductFolder_Global);
            return Path.Combine(applicationData, projectsFolder);
        }

        /// <summary>
        /// Creation is on by default here, unlike the toolName overload below. The existence check
        /// avoids calling CreateDirectory on a folder that is already present.
        /// </summary>
        public static string GetFolderInApplicationDataAndToolFolder(string folderName, bool createIfNotExist = true)
        {
            var toolFolder = GetApplicationDataAndToolFolder();
            toolFolder = Path.Combine(toolFolder, folderName);
            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(toolFolder))
            {
                InputOutputUtilities.CreateDirectory(toolFolder);
            }
            return toolFolder;
        }

        /// <summary>
        /// Uses toolName in place of the configured sub-product, so neither sub-product key nor the
        /// _HACK override applies. Only the product name comes from configuration, and the folder
        /// is created only when createIfNotExist is true.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string toolName, bool createIfNotExist = false)
        {
            string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string productFolder = Properties.Resources.ApplicationData_ProductH8;

            string productFolder_Global = ConfigAppDomain.GetValue("ApplicationData_ProductH8", productFolder);
            string subProductFolder = toolName;

            string projectsFolder = Path.Combine(productFolder_Global, subProductFolder);
            string toolFolder = Path.Combine(applicationData, projectsFolder);
            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(toolFolder))
            {
                InputOutputUtilities.CreateDirectory(toolFolder);
            }
            return toolFolder;
        }

        /// <summary>
        /// Ignores configuration and resources entirely and never creates the folder; both names
        /// are joined as given.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string t4rName, string toolWithVersionName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), t4rName, toolWithVersionName);
        }

        /// <summary>
        /// Returns the configured product folder under roaming ApplicationData, one level above the
        /// sub-product folders, without creating it.
        /// </summary>
        public static string GetApplicationData()
        {
            string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string productFolder = Properties.Resources.ApplicationData_ProductH8;
            string productFolder_Global = ConfigAppDomain.GetValue("ApplicationData_ProductH8", productFolder);
            return Path.Combine(applicationData, productFolder_Global);
        }

        /// <summary>
        /// This is the central path builder that the serialization, delete, rename, copy and
        /// GetFilePath helpers route through. FileName may carry subfolders: it is joined to the
        /// product and sub-product folders and then split again, so a\b.xml becomes folder P\S\a
        /// plus file b.xml, and the a level is created like the others. Missing folders are created
        /// even when the caller only wants to read.
        /// </summary>
        public static string GetFileName(string FileName, FileExistsAction fileExistsAction)
        {
            FileName = StringUtils.PrepareFileName(FileName);
            string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string productFolder = Properties.Resources.ApplicationData_ProductH8;
            string subProductFolder = Properties.Resources.ApplicationData_SubProductH8;
            string productFolder_Global = ConfigAppDomain.GetValue("ApplicationData_ProductH8", productFolder);
            string subProductFolder_Global = ConfigAppDomain.GetValue("ApplicationData_SubProductH8", subProductFolder);
            // For the CLT, OAK and DOCUMENTATION modes the sub-product comes from the
            // ...StaticFolder key. Its fallback is the resource default, not the value read on the
            // line above.
            if(ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
            {
                subProductFolder_Global = ConfigAppDomain.GetValue("ApplicationData_SubProductH8StaticFolder", subProductFolder);
            }
            // Applied last so that the _HACK key, when present, overrides every earlier choice of
            // sub-product.
            subProductFolder_Global = ConfigAppDomain.GetValue("ApplicationData_SubProductH8_HACK", subProductFolder_Global);

            string projectsFolder = Path.Combine(productFolder_Global, subProductFolder_Global);
            // Joining and then splitting lets any subfolder part of FileName move into the folder
            // part before the directories are created.
            string ProjectsFile = Path.Combine(projectsFolder, FileName);
            string fileName = Path.GetFileName(ProjectsFile);
            projectsFolder = Path.GetDirectoryName(ProjectsFile);

            string projectsDeviceFolder = Path.Combine(applicationData, projectsFolder);
            // Folders are created one level at a time from ApplicationData down. The split is on
            // backslash only, and levels that already exist are skipped.
            if (!Directory.Exists(projectsDeviceFolder))
            {
                var folders = projectsFolder.Split('\\');

                var expectedProjectsDeviceFolder = applicationData;
                foreach (var f in folders)
                {
                    expectedProjectsDeviceFolder = Path.Combine(expectedProjectsDeviceFolder, f);
                    if (!Directory.Exists(expectedProjectsDeviceFolder))
                    {
                        Directory.CreateDirectory(expectedProjectsDeviceFolder);
                    }
                }
            }

            // Uses a literal backslash rather than Path.Combine. fileName is the bare name left
            // after the split above.
            string fullPath = projectsDeviceFolder + "\\" +  fileName;

            // With None, or when the file is absent, the path is returned exactly as computed.
            if (File.Exists(fullPath))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fullPath);
                        break;
                    // If File.Delete throws, indexed names are tried instead; the catch accepts
                    // any exception type.
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fullPath);
                        }
                        catch (Exception)
                        {
                            // The index search starts at 1 and stops at the first name not on
                            // disk. For example, with report.xml and report1.xml present it
                            // returns report2.xml. GetFileNameWithoutExtension drops any directory
                            // part of FileName, so the indexed file sits in the same folder as the
                            // original.
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                fullPath = Path.Combine(projectsDeviceFolder, newFileName);
                                i++;
                            } while (File.Exists(fullPath));
                        }

                        break;
                    // AddIndex never touches the existing file; the same search as above picks the
                    // first free indexed name.
                    case FileExistsAction.AddIndex:
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                fullPath = Path.Combine(projectsDeviceFolder, newFileName);
                                i++;
                            } while (File.Exists(fullPath));
                        }

                        break;
                }
            }

            return fullPath;
        }

        /// <summary>
        /// Roots the path at the local (non-roaming) application-data folder and takes the
        /// subfolder from the caller, with no configuration lookup. Only the Delete action is acted
        /// on; any other value returns the path of the existing file unchanged.
        /// </summary>
        public static string GetFileNameInUserLocal(string Folder, string FileName, FileExistsAction fileExistsAction)
        {

            string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            string projectsDeviceFolder = Path.Combine(applicationData, Folder);
            if (!Directory.Exists(projectsDeviceFolder))
            {
                var folders = Folder.Split('\\');

                var expectedProjectsDeviceFolder = applicationData;
                for (int i = 0; i <= folders.Length - 1; i++)
                {
                    // Each level is appended with a literal backslash, so Folder is expected to
                    // use backslash separators.
                    expectedProjectsDeviceFolder = expectedProjectsDeviceFolder + "\\" + folders[i];
                    if (!Directory.Exists(expectedProjectsDeviceFolder))
                    {
                        Directory.CreateDirectory(expectedProjectsDeviceFolder);
                    }
                }
            }

            string fullPath = Path.Combine(projectsDeviceFolder, FileName);

            if (File.Exists(fullPath))
            {
                if (fileExistsAction == FileExistsAction.Delete)
                {
                    InputOutputUtilities.DeleteFile(fullPath);
                }
            }

            return fullPath;
        }

        /// <summary>
        /// Treats Folder as the base path as given. FileName may contain subfolders, and every
        /// component except the last is created. For example, x\y\f.txt creates Folder\x and then
        /// Folder\x\y.
        /// </summary>
        public static string GetFileNameInFolder(string FileName, string Folder, FileExistsAction fileExistsAction)
        {
            string projectsDeviceFolder = Folder;
            var folders = FileName.Split('\\');

            var expectedProjectsDeviceFolder = Folder;
            // Folder itself is created unconditionally; Directory.CreateDirectory does nothing
            // when the folder already exists.
            Directory.CreateDirectory(expectedProjectsDeviceFolder);
            // The bound Length - 2 stops before the final component, which is the file name
            // itself.
            for (int i = 0; i <= folders.Length - 2; i++)
            {
                expectedProjectsDeviceFolder = expectedProjectsDeviceFolder + "\\" + folders[i];
                if (!Directory.Exists(expectedProjectsDeviceFolder))
                {
                    Directory.CreateDirectory(expectedProjectsDeviceFolder);
                }
            }

            string fullPath = projectsDeviceFolder + "\\" + FileName;

            if (File.Exists(fullPath))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fullPath);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fullPath);
                        }
                        catch (Exception)
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                fullPath = Path.Combine(projectsDeviceFolder, newFileName);
                                i++;
                            } while (File.Exists(fullPath));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                fullPath = Path.Combine(projectsDeviceFolder, newFileName);
                                i++;
                            } while (File.Exists(fullPath));
                        }

                        break;
                }
            }

            return fullPath;
        }

        /// <summary>
        /// Returns only the configured product folder name, the same value the path builders use as
        /// their first level.
        /// </summary>
        public static string GetToolNameFolderName()
        {
            string productFolder = Properties.Resources.ApplicationData_ProductH8;
            return ConfigAppDomain.GetValue("ApplicationData_ProductH8", productFolder);
        }

        /// <summary>
        /// Creates each missing backslash-separated level of FolderName under Folder, then returns
        /// the combined path.
        /// </summary>
        public static string GetFolderNameInFolder(string FolderName, string Folder, FileExistsAction fileExistsAction)
        {
            string projectsDeviceFolder = Path.Combine(Folder, FolderName);
            if (!Directory.Exists(projectsDeviceFolder))
            {
                var folders = FolderName.Split('\\');

                var expectedProjectsDeviceFolder = Folder;
                for (int i = 0; i <= folders.Length - 1; i++)
                {
                    expectedProjectsDeviceFolder = expectedProjectsDeviceFolder + "\\" + folders[i];
                    if (!Directory.Exists(expectedProjectsDeviceFolder))
                    {
                        Directory.CreateDirectory(expectedProjectsDeviceFolder);
                    }
                }
            }

            return projectsDeviceFolder;
        }

        /// <summary>
        /// Places the file directly in the configured product folder, without a sub-product level.
        /// Unlike GetFileName, it does not pass FileName through PrepareFileName, and it ignores
        /// the _HACK and StaticFolder keys.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, FileExistsAction fileExistsAction)
        {
            string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string productFolder = Properties.Resources.ApplicationData_ProductH8;
            string productFolder_Global = ConfigAppDomain.GetValue("ApplicationData_ProductH8", productFolder);
            string projectsDeviceFolder = Path.Combine(applicationData, productFolder_Global);
            if (!Directory.Exists(projectsDeviceFolder))
            {
                var folders = productFolder_Global.Split('\\');

                var expectedProjectsDeviceFolder = applicationData;
                for (int i = 0; i <= folders.Length - 1; i++)
                {
                    expectedProjectsDeviceFolder = expectedProjectsDeviceFolder + "\\" + folders[i];
                    if (!Directory.Exists(expectedProjectsDeviceFolder))
                    {
                        Directory.CreateDirectory(expectedProjectsDeviceFolder);
                    }
                }
            }

            string fullPath = projectsDeviceFolder + "\\" + FileName;

            if (File.Exists(fullPath))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fullPath);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fullPath);
                        }
                        catch (Exception)
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                fullPath = Path.Combine(projectsDeviceFolder, newFileName);
                                i++;
                            } while (File.Exists(fullPath));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                fullPath = Path.Combine(projectsDeviceFolder, newFileName);
                                i++;
                            } while (File.Exists(fullPath));
                        }

                        break;
                }
            }

            return fullPath;
        }

        /// <summary>
        /// Passing true deletes any existing file first, so the object is written to a fresh file
        /// in the configured folder.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName)
        {
            string fullPath = GetFileName(sFileName, true);
            Serializer.SerializeXml(oSerializationObject, fullPath);
        }

        /// <summary>
        /// Takes the product and sub-product folder names from the caller instead of configuration.
        /// It creates any missing levels under ApplicationData, then deletes any existing file
        /// through GetFullPath before writing.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName, string productFolder, string subProductFolder)
        {
            string projectsFolder = Path.Combine(productFolder, subProductFolder);
            string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string projectsDeviceFolder = Path.Combine(applicationData, projectsFolder);
            if (!Directory.Exists(projectsDeviceFolder))
            {
                var folders = projectsFolder.Split('\\');

                var expectedProjectsDeviceFolder = applicationData;
                for (int i = 0; i <= folders.Length - 1; i++)
                {
                    expectedProjectsDeviceFolder = expectedProjectsDeviceFolder + "\\" + folders[i];
                    if (!Directory.Exists(expectedProjectsDeviceFolder))
                    {
                        Directory.CreateDirectory(expectedProjectsDeviceFolder);
                    }
                }
            }

            string fullPath = GetFullPath(projectsDeviceFolder, sFileName, FileExistsAction.Delete);

            Serializer.SerializeXml(oSerializationObject, fullPath);
        }

        /// <summary>
        /// Resolves the file in the configured folder and deletes it. As a side effect, any missing
        /// folder levels on the way are created.
        /// </summary>
        public static void DeleteFile(string sFileName)
        {
            InputOutputUtilities.DeleteFile(GetFileName(sFileName, true));
        }

        /// <summary>
        /// Returns null when the file is absent. The path lookup uses None, so nothing is deleted,
        /// but missing folders are still created by GetFileName.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName)
        {
            string fullPath = GetFileName(sFileName, false);
            if (File.Exists(fullPath))
            {
                return Serializer.DeserializeXml(oSerializationClass, fullPath);
            }
            return null;
        }

        /// <summary>
        /// Reads from caller-given product and sub-product folders. Unlike the write overload it
        /// creates no folders, and it returns null when the file is absent.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, string productFolder, string subProductFolder)
        {
            string projectsFolder = Path.Combine(productFolder, subProductFolder);
            string fullPath = GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), projectsFolder), sFileName, FileExistsAction.None);
            if (File.Exists(fullPath))
            {
                return Serializer.DeserializeXml(oSerializationClass, fullPath);
            }
            return null;
        }

        /// <summary>
        /// Only composes the path: with None, GetFullPath returns it whether or not the file
        /// exists.
        /// </summary>
        public static string GetFilePath(string sFileName, string productFolder, string subProductFolder)
        {
            string projectsFolder = Path.Combine(productFolder, subProductFolder);
            return GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), projectsFolder), sFileName, FileExistsAction.None);
        }

        /// <summary>
        /// Shares the clash handling of GetFileName but works on a folder it neither resolves nor
        /// creates. Example with AddIndex: in folder D with log.txt present it returns D\log1.txt,
        /// or D\log2.txt if log1.txt is also taken.
        /// </summary>
        public static string GetFullPath(string folder, string FileName, FileExistsAction fileExistsAction)
        {
            string fullPath = folder + "\\" + FileName;

            if (File.Exists(fullPath))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fullPath);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fullPath);
                        }
                        catch (Exception)
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                fullPath = Path.Combine(folder, newFileName);
                                i++;
                            } while (File.Exists(fullPath));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int i = 1;
                            do
                            {
                                string newFileName = Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName);
                                fullPath = Path.Combine(folder, newFileName);
                                i++;
                            } while (File.Exists(fullPath));
                        }

                        break;
                }
            }

            return fullPath;
        }

        /// <summary>
        /// Probes write access by creating, writing and deleting test_Permissions.txt; any
        /// exception, including UnauthorizedAccessException, yields false. The resource folder
        /// names are used directly, ignoring the AppDomain overrides. When that folder does not
        /// exist, the probe runs in the ApplicationData root instead.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder()
        {
            string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string projectsFolder = Path.Combine(Properties.Resources.ApplicationData_ProductH8, Properties.Resources.ApplicationData_SubProductH8);
            string projectsDeviceFolder = Path.Combine(applicationData, projectsFolder);
            string fullPath = projectsDeviceFolder + "\\test_Permissions.txt";
            if (Directory.Exists(projectsDeviceFolder))
            {
                try
                {
                    // FileMode.Create overwrites any probe file left behind by an earlier run.
                    using (FileStream f = new FileStream(fullPath, FileMode.Create))
                    {
                        using (TextWriter tw = new StreamWriter(f))
                        {
                            tw.WriteLine("some text");
                        }
                    }

                    File.Delete(fullPath);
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
                fullPath = applicationData + "\\test_Permissions.txt";

                try
                {
                    using (FileStream f = new FileStream(fullPath, FileMode.Create))
                    {
                        using (TextWriter tw = new StreamWriter(f))
                        {
                            tw.WriteLine("sometext");
                        }
                    }

                    File.Delete(fullPath);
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
        /// Runs the same create-write-delete probe against a caller-given folder, with no fallback
        /// location.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder(string folder)
        {
            string projectsDeviceFolder = folder;
            string fullPath = projectsDeviceFolder + "\\test_Permissions.txt";
            if (Directory.Exists(projectsDeviceFolder))
            {
                try
                {
                    using (FileStream f = new FileStream(fullPath, FileMode.Create))
                    {
                        using (TextWriter tw = new StreamWriter(f))
                        {
                            tw.WriteLine("some text");
                        }
                    }

                    File.Delete(fullPath);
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

        #region Methods

        /// <summary>
        /// Deserializes an object
        /// </summary>
        /// <param name="oSerializationClass">The class of the object to deserialize</param>
        /// <param name="sFileName">File name of the xml file to deserialize</param>
        /// <returns>The deserialized object</returns>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, bool catchExceptions)
        {
            // The exception filter swallows errors only when catchExceptions is true. Otherwise
            // they propagate, including failures raised while GetFileName creates folders.
            try
            {
                string fullPath = GetFileName(sFileName, false);
                if (File.Exists(fullPath))
                {
                    return Serializer.DeserializeXml(oSerializationClass, fullPath);
                }
                return null;
            }
            catch (Exception) when (catchExceptions)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads from an absolute path without consulting configuration. It returns null when the
        /// file is absent and passes useCanDeserializeToCheck through to Serializer.
        /// </summary>
        public static object DeserializeXmlFromPath(Type oSerializationClass, string fullPath, bool useCanDeserializeToCheck = false)
        {
            if (File.Exists(fullPath))
            {
                return Serializer.DeserializeXml(oSerializationClass, fullPath,false, useCanDeserializeToCheck);
            }
            return null;
        }

        /// <summary>
        /// Resolves the configured location without deleting anything; missing folders on the way
        /// are still created.
        /// </summary>
        public static string GetFilePath(string sFileName)
        {
            return GetFileName(sFileName, false);
        }

        /// <summary>
        /// Moves a file within the configured folder by copying and then deleting. Resolving the
        /// target with true removes any file already there, so File.Copy, which does not overwrite,
        /// can succeed. Every exception is swallowed: the caller gets no signal, and if the copy
        /// fails the source file is kept.
        /// </summary>
        public static void RenameFile(string pathOld, string pathNew)
        {
            try
            {
                string pathOldFull = GetFileName(pathOld, false);
                string pathNewFull = GetFileName(pathNew, true);
                File.Copy(pathOldFull, pathNewFull);
                File.Delete(pathOldFull);
            }
            catch (Exception e)
            {
            }
        }

        public static void SerializeXmlWithPath(object oSerializationObject, string fullPath)
        {
            Serializer.SerializeXml(oSerializationObject, fullPath);
        }


        /// <summary>
        /// Rewrites an existing file while carrying over its creation and last-write times. The
        /// object is written to a temp file, the saved timestamps are set on it, then it is copied
        /// over the target and the temp file is removed. If any step throws, the object is written
        /// straight to the target instead. A file that does not exist yet is simply written.
        /// </summary>
        public static void SerializeXmlWithPreservedDates(object oSerializationObject, string fullPath)
        {
            if (File.Exists(fullPath))
            {
                try
                {
                    string tempPath = FileUtils.FileNameUtils.GetFileTempName(fullPath);
                    var lastWriteTime = FileUtils.FileInfoUtils.GetLastWriteTime(fullPath);
                    var creationTime = FileUtils.FileInfoUtils.GetCreationTime(fullPath);
                    Serializer.SerializeXml(oSerializationObject, tempPath);
                    FileUtils.FileInfoUtils.SetCreationTime(tempPath, creationTime);
                    FileUtils.FileInfoUtils.SetLastWriteTime(tempPath, lastWriteTime);
                    InputOutputUtilities.CopyFile(tempPath, fullPath);
                    InputOutputUtilities.DeleteFile(tempPath);
                }
                catch
                {
                    Serializer.SerializeXml(oSerializationObject, fullPath);
                }
            }
            else
            {
                Serializer.SerializeXml(oSerializationObject, fullPath);
            }
        }

        /// <summary>
        /// Only builds the path under roaming ApplicationData; nothing is created.
        /// </summary>
        public static string GetFolderPath(string productFolder, string subProductFolder)
        {
            string projectsFolder = Path.Combine(productFolder, subProductFolder);
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), projectsFolder);

        }

        /// <summary>
        /// Any exception from File.Delete is swallowed, so the caller cannot tell whether the file
        /// was removed.
        /// </summary>
        public static void DeleteFileByFullPath(string fullPath)
        {
            try
            {
                File.Delete(fullPath);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Copies into the configured folder under destinationFileName, deleting any file already
        /// there first. It returns the full destination path, or an empty string when the copy
        /// throws.
        /// </summary>
        public static string CopyFile2IsolatedStorage(string sourceFullFileName, string destinationFileName)
        {
            var destinationFullFileName = GetFileName(destinationFileName, true);

            try
            {
                File.Copy(sourceFullFileName, destinationFullFileName);
                return destinationFullFileName;
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// First clears earlier entries for displayName (bare, T4B- and T4R-prefixed). It then
        /// registers libraryPath under the "T4B " prefixed key and writes the dictionary back to
        /// the application. Example: displayName Lib is stored under the key "T4B Lib".
        /// </summary>
        public static void SetLibraryPaths(Autodesk.Revit.UI.UIControlledApplication application, string displayName,
                                                    string libraryPath)
        {
            RemoveFromLibraryPath(application, displayName);

            IDictionary<string, string> paths = application.ControlledApplication.GetLibraryPaths();

            displayName = "T4B " + displayName;
            foreach (var path in paths)
            {
                if (path.Key.Equals(displayName))
                {
                    if (!path.Value.Equals(libraryPath))
                    {
                        paths.Remove(path);
                        paths.Add(displayName, libraryPath);

                        application.ControlledApplication.SetLibraryPaths(paths);
                    }

                    return;
                }
            }

            paths.Add(displayName, libraryPath);
            application.ControlledApplication.SetLibraryPaths(paths);
        }

        public static void RemoveLibraryPath(Autodesk.Revit.UI.UIControlledApplication application, string displayName,
            string libraryPath)
        {
        }

        /// <summary>
        /// Removes up to three keys for displayName: the bare name and the "T4B " and "T4R "
        /// prefixed forms. The dictionary is written back only when at least one key was removed,
        /// and all exceptions are swallowed.
        /// </summary>
        public static void RemoveFromLibraryPath(Autodesk.Revit.UI.UIControlledApplication application, string displayName)
        {
            try
            {
                IDictionary<string, string> paths = application.ControlledApplication.GetLibraryPaths();
                var prefixedDisplayName = "T4B " + displayName;
                var anyRemoved = false;
                if (paths.ContainsKey(displayName))
                {
                    paths.Remove(displayName);
                    anyRemoved = true;
                }
                if (paths.ContainsKey(prefixedDisplayName))
                {
                    paths.Remove(prefixedDisplayName);
                    anyRemoved = true;
                }

                // Remove T4R Library Path
                prefixedDisplayName = "T4R " + displayName;
                if (paths.ContainsKey(prefixedDisplayName))
                {
                    paths.Remove(prefixedDisplayName);
                    anyRemoved = true;
                }

                if (anyRemoved)
                {
                    application.ControlledApplication.SetLibraryPaths(paths);
                }
            }
            catch
            {
            }
        }

        #endregion Methods
    }
}
