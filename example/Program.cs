// Plays the game's part: saves each <saveName> <text> pair (cloud on), then prints what each name
// loads and downloads as. A last name without a text is only loaded and downloaded.
using System;

for (int i = 0; i + 1 < args.Length; i += 2)
    StCloudSaveController.Instance.Save(args[i + 1], args[i]);

for (int i = 0; i < args.Length; i += 2)
    Console.WriteLine(args[i] + ": loaded \"" + StCloudSaveController.Instance.Load(args[i])
        + "\", downloaded \"" + SteamCloudManager.Instance.DownloadData(args[i] + ".sav") + "\"");
