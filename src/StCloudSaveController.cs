/*
 * Stores a save string in a local .sav file under the app's persistent data folder, can also copy
 * it to Steam Cloud, and reads it back from the local file only. The local file holds a presence
 * flag followed by the string, so a saved null loads back as null. Both classes are singletons
 * created on first use. The first cloud upload creates SteamCloudManager, which starts the Steam
 * API and shuts it down when finalized.
 */
using UnityEngine;
using System.IO;
using Steamworks;
using System.Text;

public class StCloudSaveController
{
    private static StCloudSaveController instance;
    public static StCloudSaveController Instance
    {
        get {
            if (instance == null)
                instance = new StCloudSaveController();

            return instance;
        }
    }

    /// <summary>
    /// Joined directly onto Application.persistentDataPath, so the path needs both its leading and
    /// trailing slashes.
    /// </summary>
    public static string SavePath = "/SavesDir_/SteamDemo/";

    public void Init(){

    }

    public void Save(string stSaveData, string saveName, bool cloudSave = true){
        if(!Directory.Exists(Application.persistentDataPath + SavePath)){
            Directory.CreateDirectory(Application.persistentDataPath + SavePath);
        }
        using FileStream file = new FileStream(Application.persistentDataPath + SavePath + saveName + ".sav", FileMode.Create);
        BinaryWriter writer = new BinaryWriter(file, Encoding.UTF8);

        // The flag comes first so Load can tell a saved null apart from an empty string, and Load
        // reads the fields in this same order.
        writer.Write(stSaveData != null);
        if(stSaveData != null){
            writer.Write(stSaveData);
        }
        writer.Flush();
        if(cloudSave){
            // The upload happens after Flush and before the file is closed.
            SteamCloudManager.Instance.UploadData(stSaveData, saveName + ".sav");
        }

        file.Close();
    }

    public string Load(string saveName){
        if (File.Exists(Application.persistentDataPath + SavePath + saveName + ".sav")) { // open existing file specified at path  
            string data = null;
            FileStream file = new FileStream(Application.persistentDataPath + SavePath + saveName + ".sav", FileMode.Open);
            try {
                BinaryReader reader = new BinaryReader(file, Encoding.UTF8);
                // If the payload is missing or cut short, this line throws and the catch swallows
                // the error, so a damaged file also returns null.
                data = reader.ReadBoolean() ? reader.ReadString() : null;
            }
            catch {
                    // Error accessing file
            }
            file.Close();
            return data;
         }

        // When there is no local file, null is returned without checking the cloud copy.
        return null;
    }
}

public class SteamCloudManager
{
    private static SteamCloudManager instance;
    public static SteamCloudManager Instance
    {
        get
        {
            if (instance == null)
                instance = new SteamCloudManager();
            return instance;
        }
    }

    private SteamCloudManager()
    {
        SteamAPI.Init();
    }

    ~SteamCloudManager()
    {
        SteamAPI.Shutdown();
    }

    public void UploadData(string data, string fileName)
    {
        byte[] dataToStore = Encoding.UTF8.GetBytes(data ?? "");
        // The cloud copy holds plain UTF-8 text with no flag or length prefix, so its layout
        // differs from the local .sav file, and a null save is stored as empty text.
        SteamRemoteStorage.FileWrite(fileName, dataToStore, dataToStore.Length);
    }

    public string DownloadData(string fileName)
    {
        // The buffer is sized from the cloud file's reported size, and FileRead's returned count
        // limits how many bytes are decoded.
        byte[] data = new byte[SteamRemoteStorage.GetFileSize(fileName)];
        int dataSize = SteamRemoteStorage.FileRead(fileName, data, data.Length);
        return Encoding.UTF8.GetString(data, 0, dataSize);
    }
}
