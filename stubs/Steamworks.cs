// Stand-in for Steamworks and the Steam client, which these machines lack: Steam Cloud's files
// are kept in memory for the run.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        public static bool Init() { return true; }

        public static void Shutdown() { }
    }

    public static class SteamRemoteStorage
    {
        private static readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        public static bool FileWrite(string fileName, byte[] data, int count)
        {
            files[fileName] = data.AsSpan(0, count).ToArray();
            return true;
        }

        public static int GetFileSize(string fileName)
        {
            return files.TryGetValue(fileName, out byte[] data) ? data.Length : 0;
        }

        public static int FileRead(string fileName, byte[] buffer, int count)
        {
            if (!files.TryGetValue(fileName, out byte[] data))
                return 0;
            count = Math.Min(count, data.Length);
            Array.Copy(data, buffer, count);
            return count;
        }
    }
}
