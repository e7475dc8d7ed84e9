using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void UnreadableSaveFile_LeavesTheDefaults()
    {
        File.WriteAllText(SaveFile, "not json");
        Play();
        Assert.Empty(DataSave.allLevelsSaveData.EasySaveData);
        Assert.Equal(3, DataSave.allLevelsSaveData.LastPlayedEasyLevel);
        Assert.Equal(10f, DataSave.allLevelsSaveData.CameraSlider);
    }
}
