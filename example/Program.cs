using System;

public static class Program
{
    public static void Main()
    {
        // Reads settings.ini from the current directory and prints what it holds.
        Console.WriteLine(LoadFileManager.LoadSettingsFromFile());
    }
}
