/*
 * Reads key=value settings from an INI-style text file and returns them as one tuple, with a
 * default for any key that is absent or unparseable. Unknown keys are ignored. A missing file
 * yields the defaults alone, and a read error shows a dialog and returns whatever was parsed
 * before it.
 */
using System;
using System.IO;
using System.Windows.Forms;

public static class LoadFileManager
{
    /// <summary>
    /// The path is relative, so it resolves against the process's current directory.
    /// </summary>
    private static readonly string FilePath = "settings.ini";

    public static (int, Keys, string, Keys, string, bool, int, (bool, bool, bool)) LoadSettingsFromFile()
    {
        int savedSpeed = 0;
        Keys savedLClickKey = Keys.None;
        string savedLClickButton = null;
        Keys savedRClickKey = Keys.None;
        string savedRClickButton = null;
        // Hold mode starts true, but a HoldMode line whose value fails to parse sets it to false,
        // because each flag is read as bool.TryParse && value.
        bool holdMode = true;
        bool savedRandomSpeed = false;
        int savedRandomSpeedMax = 0;
        bool LeftClick = false;
        bool RightClick = false;

        if (File.Exists(FilePath))
        {
            try
            {
                // Both CRLF and LF line endings are accepted and blank lines are dropped; if a key
                // appears twice, its last value wins.
                string[] lines = File.ReadAllText(FilePath).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var line in lines)
                {
                    // A limit of 2 keeps any later '=' inside the value, so "A=b=c" gives key "A"
                    // and value "b=c".
                    var parts = line.Split(new char[] { '=' }, 2);
                    if (parts.Length == 2)
                    {
                        string key = parts[0].Trim();
                        string value = parts[1].Trim();

                        // Key matching is case-sensitive, and lines whose key is not listed here
                        // are skipped.
                        switch (key)
                        {
                            case "Speed":
                                savedSpeed = int.TryParse(value, out int speed) ? speed : 0;
                                break;
                            case "AssignedLeftClickKey":
                                // Enum.TryParse also accepts a numeric string or a comma-separated
                                // list of names, so "65" gives Keys.A.
                                savedLClickKey = Enum.TryParse(value, out Keys lClickKey) ? lClickKey : Keys.None;
                                break;
                            case "AssignedLeftClickMouseButton":
                                // The button name is stored as written, with no check that it is
                                // valid.
                                savedLClickButton = value;
                                break;
                            case "AssignedRightClickKey":
                                savedRClickKey = Enum.TryParse(value, out Keys rClickKey) ? rClickKey : Keys.None;
                                break;
                            case "AssignedRightClickMouseButton":
                                savedRClickButton = value;
                                break;
                            case "RandomSpeedCheckBox":
                                savedRandomSpeed = bool.TryParse(value, out bool randomSpeed) && randomSpeed;
                                break;
                            case "RandomSpeed":
                                savedRandomSpeedMax = int.TryParse(value, out int randomSpeedMax) ? randomSpeedMax : 0;
                                break;
                            case "HoldMode":
                                holdMode = bool.TryParse(value, out bool holdModeBool) && holdModeBool;
                                break;
                            case "LeftClick":
                                LeftClick = bool.TryParse(value, out bool LeftClickBool) && LeftClickBool;
                                break;
                            case "RightClick":
                                RightClick = bool.TryParse(value, out bool RightClickBool) && RightClickBool;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"設定ファイルの読み込み中にエラーが発生しました: {ex.Message}", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // The three booleans travel nested as the last element, in the order hold mode, left
        // click, right click.
        return (savedSpeed, savedLClickKey, savedLClickButton, savedRClickKey, savedRClickButton, savedRandomSpeed, savedRandomSpeedMax, (holdMode, LeftClick, RightClick));
    }
}
