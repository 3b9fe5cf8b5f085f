using System;
using System.IO;
using SelteRio.Utilities.AppDomainUtils;

namespace SelteRio.Utilities
{
    /// <summary>
    /// File and folder operations used by the settings paths and the export folders.
    /// </summary>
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

        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public static void DeleteFile(string path)
        {
            File.Delete(path);
        }

        /// <summary>
        /// Overwrites the target.
        /// </summary>
        public static void CopyFile(string sourcePath, string targetPath)
        {
            File.Copy(sourcePath, targetPath, true);
        }

        /// <summary>
        /// Creates the folder; when it already exists, the first free "path_N" is created instead
        /// and handed back through path. False when the folder cannot be created.
        /// </summary>
        public static bool CreateDirectoryWithNumber(ref string path)
        {
            try
            {
                string newPath = path;
                for (int i = 1; Directory.Exists(newPath); i++)
                {
                    newPath = path + "_" + i;
                }
                Directory.CreateDirectory(newPath);
                path = newPath;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool CheckWritePermissionsInApplicationDataFolder(string folder)
        {
            return ApplicationData.CheckWritePermissionsInApplicationDataFolder(folder);
        }
    }
}
