using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// One class, so the tests that change the current directory never run side by side.
public class LoadFileManagerTests : IDisposable
{
    private readonly string oldDirectory = Environment.CurrentDirectory;
    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public LoadFileManagerTests()
    {
        Directory.CreateDirectory(folder);
        Environment.CurrentDirectory = folder;
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = oldDirectory;
        Directory.Delete(folder, true);
    }

    private static (int, Keys, string, Keys, string, bool, int, (bool, bool, bool)) Load(params string[] lines)
    {
        File.WriteAllText("settings.ini", string.Join("\n", lines));
        return LoadFileManager.LoadSettingsFromFile();
    }

    [Fact]
    public void ReadsEverySavedSetting()
    {
        var settings = Load("Speed=120", "AssignedLeftClickKey=F6", "AssignedLeftClickMouseButton=Left",
            "AssignedRightClickKey=F7", "AssignedRightClickMouseButton=Right", "RandomSpeedCheckBox=True",
            "RandomSpeed=300", "HoldMode=False", "LeftClick=True", "RightClick=True");
        Assert.Equal((120, Keys.F6, "Left", Keys.F7, "Right", true, 300, (false, true, true)), settings);
    }

    [Fact]
    public void AbsentFileGivesDefaults()
    {
        Assert.Equal((0, Keys.None, (string)null, Keys.None, (string)null, false, 0, (true, false, false)),
            LoadFileManager.LoadSettingsFromFile());
    }

    [Fact]
    public void UnparsableValuesFallBack()
    {
        var settings = Load("Speed=fast", "AssignedRightClickKey=NotAKey", "HoldMode=maybe");
        Assert.Equal((0, Keys.None, (string)null, Keys.None, (string)null, false, 0, (false, false, false)), settings);
    }

    [Fact]
    public void SplitsLinesOnFirstEqualsAndKeepsLastRepeat()
    {
        var settings = Load("AssignedLeftClickMouseButton = a=b", "Colour=Red",
            "RandomSpeed=1", "RandomSpeed=2");
        Assert.Equal("a=b", settings.Item3);
        Assert.Equal(2, settings.Item7);
    }
}
