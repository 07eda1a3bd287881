using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Opens the start screen and passes each typed line on as a click. The optional argument
    /// multiplecardthrow=0 or =1 stands for the player's saved setting.
    /// </summary>
    public static void Main(string[] args)
    {
        if (args.Length > 0 && args[0].StartsWith("multiplecardthrow="))
        {
            PlayerPrefs.SetInt("multiplecardthrow", int.Parse(args[0].Substring("multiplecardthrow=".Length)));
        }
        Example example = new Example(Console.Out);
        example.OpenStartScreen();
        string line;
        while ((line = Console.ReadLine()) != null && example.Do(line))
        {
        }
    }
}
