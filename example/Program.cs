using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part in a console: loads the level, then reads standard input one line at a
/// time (see Level.Play) and after each line prints what a screen would show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Level.Load();
        int frame = 0;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            frame += Level.Play(line);
            Console.WriteLine(Screen(frame));
        }
    }

    /// <summary>
    /// The frame, the enabled camera, the labels drawn, the tracked player's position and the
    /// active tagged objects near it.
    /// </summary>
    private static string Screen(int frame)
    {
        GameObject player = GameObject.Find("Cam_Controller").GetComponent<CameraController>().trackee;
        Camera camera = Engine.Objects.Select(g => g.GetComponent<Camera>()).First(c => c != null && c.enabled);
        var near = from g in Engine.Objects
                   where g.activeInHierarchy && g.tag != "Untagged" && g != player
                         && Vector3.Distance(g.transform.position, player.transform.position) < 8
                   select g.name + " " + g.transform.position;
        return string.Format("frame {0} | {1} | labels: {2} | {3} {4} | near: {5}", frame, camera.gameObject.name,
            string.Join(", ", GUI.Drawn), player.name, player.transform.position, string.Join(", ", near));
    }
}
