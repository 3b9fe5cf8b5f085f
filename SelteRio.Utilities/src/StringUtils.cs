using System;
using System.Linq;

namespace SelteRio.Utilities
{
    public static class StringUtils
    {
        /// <summary>
        /// Replaces the characters a Windows file name cannot hold with '_'; folder separators are
        /// kept, so a name may carry subfolders.
        /// </summary>
        public static string PrepareFileName(string fileName)
        {
            return new string(fileName.Select(c => c < ' ' || "<>:\"|?*".IndexOf(c) >= 0 ? '_' : c).ToArray());
        }

        public static string GetTimeStampWithMinutes()
        {
            return DateTime.Now.ToString("yyyyMMdd_HHmm");
        }
    }
}
