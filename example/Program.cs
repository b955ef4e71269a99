// The start: registers the sixteen scenes by build index, loads the menu and plays the first level
// through as a player would, printing each step and what the game did.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static void Click(string name) => Host.Click(Host.Find(name).GetComponent<Button>());

    static bool Shown(string name) => Host.Find(name).activeInHierarchy;

    static void Walk(float x, float z) => GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(x, 1, z);

    public static void Main()
    {
        Scenes.Register();
        Host.asyncLoadSeconds = 1;
        SceneManager.LoadScene(0);
        Host.Run(0.5f);
        Console.WriteLine($"Menu: main screen shown: {Shown("Main_screen")}");

        Click("Start");
        int locked = Enumerable.Range(1, 15).Count(level => Shown("Lock_" + level));
        Console.WriteLine($"Start: levels screen shown: {Shown("Levels_screen")}; {15 - locked} level unlocked, {locked} locked");
        Click("Level_1");
        Console.WriteLine($"Level 1 picked: Next shown: {Shown("Next")}");
        var bar = Host.Find("Fill").GetComponent<Image>();
        Click("Next");
        Host.Run(0.5f);
        Console.WriteLine($"Next: loading screen shown, bar at {bar.fillAmount:P0}");
        Host.Run(0.6f);
        Console.WriteLine($"Scene {SceneManager.GetActiveScene().buildIndex} loaded, bar was at {bar.fillAmount:P0}");

        var objective = Host.Find("Mission_Text").GetComponent<Text>();
        Host.Run(1);
        Console.WriteLine($"Objective typing: \"{objective.text}\"");
        Click("Close_Objective");
        Host.Run(0.2f);
        Console.WriteLine($"Close: objective shown whole: \"{objective.text}\"; joystick on: {Host.Find("Joystick").GetComponent<ETCJoystick>().activated}");

        var phone = GameObject.FindGameObjectWithTag("Neighbour").GetComponent<AudioSource>();
        Click("Pause");
        Host.Run(0.2f);
        Console.WriteLine($"Pause: pause panel shown: {Shown("Pause_Panel")}, time scale {Time.timeScale}, neighbour's phone muted: {phone.mute}");
        Click("Resume");
        Host.Run(0.2f);
        Console.WriteLine($"Resume: pause panel shown: {Shown("Pause_Panel")}, time scale {Time.timeScale}");

        Walk(12, -33);
        Host.Run(0.2f);
        Console.WriteLine($"At the peek hole: Peek shown: {Shown("Peek")}");
        Click("Peek");
        Console.WriteLine($"Peek: the neighbour is heard on the phone (muted: {phone.mute})");
        for (int second = 0; second < 30 && !Shown("Clear_object"); second++) Host.Run(1);
        Console.WriteLine($"The neighbour hung up, walked his path and opened the main door: clear object shown: {Shown("Clear_object")}");

        Walk(-24, -33);
        Host.Run(7);
        Console.WriteLine($"Looked at the clear object: \"{Host.Find("Achieved_Text").GetComponent<Text>().text}\"; " +
            $"cleared panel shown: {Shown("Cleared_Panel")}, time scale {Time.timeScale}");

        Click("Next");
        Host.Run(1.2f);
        Console.WriteLine($"Next: scene {SceneManager.GetActiveScene().buildIndex}, levels screen shown: {Shown("Levels_screen")}, " +
            $"level 2 unlocked: {!Shown("Lock_2")}, level 3 unlocked: {!Shown("Lock_3")}");
        Console.WriteLine($"Errors logged: {Debug.errorCount}");
    }
}
