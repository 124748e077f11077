using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the host does, from a fresh start with only the given level saved.
static class Play
{
    public static void Start(string scene, int? level = null)
    {
        PlayerPrefs.DeleteAll();
        if (level != null) PlayerPrefs.SetInt("lvlnumber", level.Value);
        Host.Start(scene);
    }

    // Clicks through the level's tutorial, then waits for the map to open.
    public static void OpenMap(int level)
    {
        Start("Sample", level);
        while (Host.Find("Continue") != null) Host.Do("click Continue");
        Host.Do("wait 1");
    }

    // The names of the object's active children.
    public static string[] Shown(string name) =>
        Host.Find(name).transform.Cast<Transform>().Where(child => child.gameObject.activeSelf).Select(child => child.gameObject.name).ToArray();

    public static string Scene => SceneManager.GetActiveScene().name;

    public static string Text(string name) => Host.Find(name).GetComponentInChildren<TMP_Text>().GetParsedText();

    // What the command prints on standard output, or on standard error.
    public static string Printed(string command, bool errors = false)
    {
        var output = new StringWriter();
        var was = errors ? Console.Error : Console.Out;
        if (errors) Console.SetError(output); else Console.SetOut(output);
        Host.Do(command);
        if (errors) Console.SetError(was); else Console.SetOut(was);
        return output.ToString();
    }
}
