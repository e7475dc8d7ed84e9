/*
 * Holds all saved progress and settings in one static AllLevelsSaveData, which it reads from and
 * writes to a JSON file in Application.persistentDataPath. After a 0.1 s delay, the first DataSave
 * keeps itself across scenes and creates the defaults. It then replaces them with the file's
 * contents if the file loads, and applies the volume and camera speed. Later copies destroy
 * themselves. Other scripts read and edit the static object directly, and it is written back on
 * quit.
 */
using Assets.Scripts.Constants;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[System.Serializable]
public class AllLevelsSaveData
{
    public List<LevelSaveData> TytorialsSaveData = new List<LevelSaveData>();
    public List<LevelSaveData> EasySaveData = new List<LevelSaveData>();
    public List<LevelSaveData> MediumSaveData = new List<LevelSaveData>();
    public List<LevelSaveData> HardSaveData = new List<LevelSaveData>();
    public int LastPlayedTutorialLevel = 1;
    /// <summary>
    /// Level counters share one numbering across all types: each counter starts one past the total
    /// levels of the types before it, so with N tutorial levels the easy counter starts at N + 1.
    /// </summary>
    public int LastPlayedEasyLevel = 1 + NumberOfLevelsByType.NumOfTytorialsLevels;
    public int LastPlayedMediumLevel = 1 + NumberOfLevelsByType.NumOfEasyLevels
        + NumberOfLevelsByType.NumOfTytorialsLevels;
    public int LastPlayedHardLevel = 1 + NumberOfLevelsByType.NumOfTytorialsLevels
        + NumberOfLevelsByType.NumOfEasyLevels
        + NumberOfLevelsByType.NumOfMediumLevels;

    public float MusicSlider = 1f;
    public float VolumeSlider = 1f;
    /// <summary>
    /// MuteVolume is 1 when sound is on and 0 when muted, and it replaces or scales the listener
    /// volume.
    /// </summary>
    public float MuteVolume = 1f;
    public float CameraSlider = 10f;
}

public class DataSave : MonoBehaviour
{
    public static AllLevelsSaveData allLevelsSaveData;

    private void Awake()
    {
        StartCoroutine("WaitForSec");
    }

    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(0.1f);
        DontDestroyOnLoad(this.gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Only the first instance to reach this point builds the data; later copies find it set
        // and destroy themselves.
        if (allLevelsSaveData == null)
        {
            allLevelsSaveData = new AllLevelsSaveData();
            Load();
            AudioListener.volume = allLevelsSaveData.VolumeSlider;
            if (allLevelsSaveData.MuteVolume < 1)
            {
                AudioListener.volume = allLevelsSaveData.MuteVolume;
            }
            var cameraController = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
            if (cameraController != null)
                cameraController.cameraTurnSpeed = allLevelsSaveData.CameraSlider;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    private void OnApplicationQuit()
    {
        Save();
    }

    public static void Save()
    {
        File.WriteAllText(Application.persistentDataPath + "/saveData.dat", JsonUtility.ToJson(allLevelsSaveData));
    }

    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/saveData.dat"))
        {
            try
            {
                // Malformed JSON throws ArgumentException and a null result is ignored, so the
                // defaults stay in place either way.
                var loaded = JsonUtility.FromJson<AllLevelsSaveData>(File.ReadAllText(Application.persistentDataPath + "/saveData.dat"));
                if (loaded != null)
                    allLevelsSaveData = loaded;
            }
            catch (ArgumentException)
            {
            }
        }
    }
}
