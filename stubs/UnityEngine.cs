// Stand-in for the Unity engine, which these machines lack: only Application.persistentDataPath.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // A per-user folder outside the checkout, with no trailing slash; tests point it elsewhere.
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "StCloudSave");
    }
}
