/*
 * Tests local save-and-load round trips, cloud downloads, and the cases where Load gives null.
 * Each test runs against a fresh temporary save folder, while the stubbed cloud's files are static
 * and persist across tests.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StCloudSaveTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own directory.
    /// </summary>
    public StCloudSaveTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    [Fact]
    public void LocalSaveLoadsBackTheSameText()
    {
        StCloudSaveController.Instance.Save("héllo, 世界", "slot", false);
        Assert.Equal("héllo, 世界", StCloudSaveController.Instance.Load("slot"));
    }

    [Fact]
    public void CloudSaveDownloadsAsPlainText()
    {
        StCloudSaveController.Instance.Save("level 2", "cloud");
        Assert.Equal("level 2", SteamCloudManager.Instance.DownloadData("cloud.sav"));
    }

    [Fact]
    public void LoadGivesNullForNullMissingAndUnreadableSaves()
    {
        StCloudSaveController.Instance.Save("old", "empty");
        // Overwriting with null must make Load give null and the cloud copy empty.
        StCloudSaveController.Instance.Save(null, "empty");
        Assert.Null(StCloudSaveController.Instance.Load("empty"));
        Assert.Equal("", SteamCloudManager.Instance.DownloadData("empty.sav"));
        Assert.Null(StCloudSaveController.Instance.Load("missing"));
        // An empty file stands for an unreadable save.
        File.WriteAllBytes(Application.persistentDataPath + StCloudSaveController.SavePath + "broken.sav", new byte[0]);
        Assert.Null(StCloudSaveController.Instance.Load("broken"));
    }
}
