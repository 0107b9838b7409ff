// Stand-in for the author's UI toolkit, written on Windows Forms: file helpers of IOSystem.
using System;
using System.IO;

namespace IOSystem
{
    public static class IOFile
    {
        public static string DirectorySeparator
        {
            get
            {
                return Path.DirectorySeparatorChar.ToString();
            }
        }

        public static bool Exists(string FilePath)
        {
            return File.Exists(FilePath);
        }

        public static string GetDirectoryName(string FilePath)
        {
            return Path.GetDirectoryName(FilePath);
        }

        public static string GetFileName(string FilePath)
        {
            return Path.GetFileName(FilePath);
        }

        /// <summary>
        /// True when the file may be replaced: it is missing or not read-only.
        /// </summary>
        public static bool Override(string FilePath)
        {
            if (!File.Exists(FilePath))
            {
                return true;
            }

            return (File.GetAttributes(FilePath) & FileAttributes.ReadOnly) == 0;
        }

        /// <summary>
        /// Renames the file at FilePath to NewName in the same folder; false when that name is
        /// taken or the rename fails.
        /// </summary>
        public static bool Rename(string NewName, string FilePath)
        {
            string NewPath = Path.Combine(Path.GetDirectoryName(FilePath), Path.GetFileName(NewName));

            if (File.Exists(NewPath) || Directory.Exists(NewPath))
            {
                return false;
            }

            try
            {
                File.Move(FilePath, NewPath);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
