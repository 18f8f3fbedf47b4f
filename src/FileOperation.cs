using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace LandaRel
{
    public class FileOperation
    {
        public static readonly char PathSeparator = Path.DirectorySeparatorChar;

        public static string GetInstallPath()
        {
            // Element zero of the command line is the executable path, so this gives the folder
            // the program runs from, not the working directory.
            string executablePath = Environment.GetCommandLineArgs()[0];
            return Path.GetDirectoryName(executablePath);
        }

        public static void CreateIfMissing(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// With bEnbSubDir true the result equals GetFileCntInAllDir; sMask takes the usual * and ?
        /// wildcards.
        /// </summary>
        public static int GetFileCntInCurDir(string sDir, string sMask, bool bEnbSubDir)
        {
            int iCnt;

            if (bEnbSubDir)
            {
                iCnt = Directory.GetFiles(sDir, sMask, SearchOption.AllDirectories).Length;
            }
            else
            {
                iCnt = Directory.GetFiles(sDir, sMask, SearchOption.TopDirectoryOnly).Length;
            }
            return iCnt;
        }

        public static int GetFileCntInAllDir(string sDir, string sMask)
        {
            return Directory.GetFiles(sDir, sMask, SearchOption.AllDirectories).Length;
        }

        /// <summary>
        /// Always returns an array of iCnt bytes. When the file is missing, or it ends before iPos
        /// + iCnt, the unread tail stays zero. Only FileNotFoundException is caught; other IO
        /// errors reach the caller.
        /// </summary>
        public static byte[] GetByteFromFile(string sFileName, int iPos, int iCnt)
        {
            var dataBytes = new byte[iCnt];

            try
            {
                using (var fs = new FileStream(sFileName, FileMode.Open, FileAccess.Read))
                {
                    fs.Seek(iPos, SeekOrigin.Begin);
                    fs.Read(dataBytes, 0, iCnt);
                    fs.Flush();
                    fs.Close();
                }
            }
            catch (FileNotFoundException e)
            {
                Console.WriteLine(e.Message);
            }

            return dataBytes;
        }

        /// <summary>
        /// Writes two bytes per char in the same raw layout as Formatting.GetBytes, so the length
        /// is sText.Length * 2 bytes.
        /// </summary>
        public static void FileWriteString(FileStream Infile, string sText)
        {
            byte[] Bytes = Formatting.GetBytes(sText);
            Infile.Write(Bytes, 0, sText.Length*2);
        }

        /// <summary>
        /// ASCII gives one byte per char, and chars outside ASCII become '?', so the char count
        /// equals the byte count.
        /// </summary>
        public static void FileWriteASCIIString(FileStream Infile, string sText)
        {
            byte[] Bytes = Encoding.ASCII.GetBytes(sText);
            Infile.Write(Bytes, 0, sText.Length);
        }

        /// <summary>
        /// UTF-8 can use several bytes per char, so the length comes from the encoded array, not
        /// the string.
        /// </summary>
        public static void FileWriteUTF8String(FileStream Infile, string sText)
        {
            byte[] Bytes = Encoding.UTF8.GetBytes(sText);
            Infile.Write(Bytes, 0, Bytes.Length);
        }

        public static void FileWriteByteArray(FileStream Infile, byte[] lpBuf, int nCount)
        {
            Infile.Write(lpBuf, 0, nCount);
        }

        /// <summary>
        ///     Gets the path level (using binary zero as index)
        /// </summary>
        /// <param name="path">directory path</param>
        /// <returns>path level or 0 if failed</returns>
        public static int GetPathLevel(string path)
        {
            // Counts separators, so with a backslash separator "C:\a\b" gives 2 and a trailing
            // separator adds one more.
            if (string.IsNullOrEmpty(path))
            {
                return 0;
            }

            MatchCollection mc = Regex.Matches(path, Regex.Escape(PathSeparator.ToString()), RegexOptions.Compiled);
            return mc.Count;
        }

        /// <summary>
        ///     Gets all directories from directory path described in directoryPath
        /// </summary>
        /// <param name="directoryPath">directory path</param>
        /// <returns>
        ///     <see>
        ///         <cref>System.String.Array</cref>
        ///     </see>
        ///     containing all directories in path
        /// </returns>
        public static string[] GetDirectoriesArray(string directoryPath)
        {
            if (string.IsNullOrEmpty(directoryPath))
            {
                return new string[0];
            }

            // The root is removed first, so "C:\a\b\" splits into "a" and "b" and not "C:".
            if (IsPathRooted(directoryPath))
            {
                string root = Path.GetPathRoot(directoryPath);
                directoryPath = directoryPath.Substring(root.Length);
            }

            if (string.IsNullOrEmpty(directoryPath))
            {
                return new string[0];
            }

            // A trailing separator is dropped before splitting; otherwise Split would add an empty
            // last element.
            if (IsDirectoryPath(directoryPath))
            {
                directoryPath = directoryPath.Remove(directoryPath.Length - 1);
            }

            if (!string.IsNullOrEmpty(directoryPath))
            {
                return directoryPath.Split(PathSeparator);
            }

            return new string[0];
        }

        /// <summary>
        ///     Gets the path root (with correct <see cref="PathSeparator" />).
        /// </summary>
        /// <param name="path">path</param>
        /// <returns>root of the path if path is valid, null otherwise</returns>
        public static string GetPathRoot(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            string root = Path.GetPathRoot(path);
            // Returns null when the path does not begin with its own root.
            if (!path.StartsWith(root))
            {
                return null;
            }

            return root;
        }

        /// <summary>
        ///     Gets the full path (preserves given path if it's absolute or concat it with path root).
        /// </summary>
        /// <param name="path">path</param>
        /// <returns>absolute path</returns>
        public static string GetFullPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            if (IsPathRooted(path))
            {
                return path;
            }

            // A relative path takes the root of the working directory.
            string root = Path.GetPathRoot(Directory.GetCurrentDirectory());
            if (path.StartsWith(PathSeparator.ToString()))
            {
                return root + path.Substring(1);
            }

            return root + path;
        }

        /// <summary>
        ///     Checks if path is rooted.
        /// </summary>
        /// <param name="path">path</param>
        /// <returns>true if path is rooted, false otherwise</returns>
        public static bool IsPathRooted(string path)
        {
            // GetPathRoot runs before the empty check, so a null or invalid path goes straight to
            // the framework call.
            string root = Path.GetPathRoot(path);
            return !string.IsNullOrEmpty(root) && path.StartsWith(root);
        }

        /// <summary>
        ///     Checks if given path is root.
        /// </summary>
        /// <param name="path">path</param>
        /// <returns>true if it's root path, false otherwise</returns>
        public static bool IsRoot(string path)
        {
            string root = Path.GetPathRoot(path);
            return !string.IsNullOrEmpty(path) && root.Equals(path);
        }

        public static bool IsDirectoryPath(string path)
        {
            return !string.IsNullOrEmpty(path) && path.EndsWith(PathSeparator.ToString());
        }

        public static string GetParentDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            if (IsRoot(path))
            {
                return null;
            }

            if (IsDirectoryPath(path))
            {
                // Removes the trailing separator so GetDirectoryName steps one level up. "C:\a\b\"
                // becomes "C:\a\b" and then "C:\a\".
                int lastIndexOf = path.LastIndexOf(PathSeparator);
                if (lastIndexOf < 1)
                {
                    return null;
                }
                return GetDirectoryName(path.Remove(lastIndexOf));
            }
            return GetDirectoryName(path);
        }

        /// <summary>
        ///     Returns directory name for a given path.
        /// </summary>
        /// <param name="path">path</param>
        /// <returns>directory name if path is valid, null otherwise</returns>
        public static string GetDirectoryName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            int lastIndexOf = path.LastIndexOf(PathSeparator);
            // A separator at index 0, or none at all, gives no parent, so "\a" and "a" return
            // null.
            if (lastIndexOf < 1)
            {
                return null;
            }

            // Keeps the separator at the end, so "C:\a\b" gives "C:\a\". A path that already ends
            // in a separator is returned unchanged.
            if (lastIndexOf + 1 < path.Length)
            {
                return path.Remove(lastIndexOf + 1);
            }

            return path;
        }

        public static string Combine(string[] array)
        {
            if (array == null || array.Length < 1)
            {
                return null;
            }
            string path = "";

            bool initial = true;
            // Null and empty parts are skipped, so no empty parts appear between separators.
            foreach (string file in array)
            {
                if (!string.IsNullOrEmpty(file))
                {
                    if (initial)
                    {
                        path += file;
                        initial = false;
                    }
                    else
                    {
                        path += PathSeparator + file;
                    }
                }
            }

            // Folds any run of two or more backslashes into one, so "a\" joined with "b" gives
            // "a\b". A leading "\\" of a UNC path is kept.
            return Regex.Replace(path, @"(?<!^)\\{2,}", @"\");
        }

        public static string ToDirectoryPath(string path)
        {
            // The root is taken before the empty check. On a null or empty path the framework
            // decides what is returned.
            string root = Path.GetPathRoot(path);
            if (string.IsNullOrEmpty(path))
            {
                return root;
            }

            if (IsDirectoryPath(path))
            {
                return path;
            }

            return path + PathSeparator;
        }

        /// <summary>
        /// Returns 0 on success and 2 on any exception. The writer is closed either way.
        /// </summary>
        public static int WriteToFile(string fileName, string contents)
        {
            try
            {
                using (var fileHandle = new StreamWriter(fileName))
                {
                    fileHandle.Write(contents);
                }
            }
            catch (Exception)
            {
                return 2; // File open error!
            }

            return 0;
        }

        public static string ReadFile2String(string path)
        {
            using (var sr = new StreamReader(path))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
