// Starts the game. It does the engine's part: loads the scenes of the build list, feeds typed commands
// in as input, runs the frames and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Float parsing of commands such as "axis Horizontal 0.5" and the printed vectors then use a dot
// whatever the machine's locale is.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Host.Start looks the scene up in the build list that Register fills, so Register must come
// first.
Scenes.Register();
Host.Start("Main Menu");
// One frame runs Start on the menu's scripts before the first screen is printed.
Host.Frame();
Show();
string line;
// The loop ends at the end of input or as soon as a script has called Application.Quit, and then
// nothing more is printed.
while (!Host.QuitCalled && (line = Console.ReadLine()) != null)
{
    // Play returns false for any command it does not recognise, and that prints this usage line.
    if (!Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
        Console.WriteLine("Commands, one a line: key Q|E|F|LeftArrow|UpArrow|RightArrow|DownArrow|Escape; axis Horizontal|Vertical VALUE (-1 to 1); wait SECONDS; click METHOD (a menu button: StartGame, Credits, QuitGame, QuitToMenu, Controls, StartJourney)");
    else if (!Host.QuitCalled) Show();
}

static bool Play(string[] words)
{
    // Enum.TryParse is case-sensitive here, so "escape" is rejected. It also accepts a bare number
    // such as "999", which IsDefined then turns away.
    if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key))
    {
        // Press only holds the key during the next frame, so one frame is run at once to deliver
        // it.
        Host.Press(key);
        Host.Frame();
        return true;
    }
    if (words.Length == 3 && words[0] == "axis" && (words[1] == "Horizontal" || words[1] == "Vertical")
        && float.TryParse(words[2], out float value) && value >= -1 && value <= 1)
    {
        // No frame runs here: the axis stays at this value and takes effect in the frames of later
        // key, wait or click commands.
        Host.SetAxis(words[1], value);
        return true;
    }
    if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds) && seconds >= 0 && float.IsFinite(seconds))
    {
        // Run rounds to whole frames of 1/60 s, so "wait 0.5" runs 30 frames and "wait 0.005" runs
        // none.
        Host.Run(seconds);
        return true;
    }
    // Only parameterless public instance methods declared on PauseMenuController itself qualify.
    // DeclaredOnly keeps out inherited ones such as ToString.
    MethodInfo button = words.Length == 2 && words[0] == "click"
        ? typeof(PauseMenuController).GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)
        : null;
    // This takes the first live object, in the order made, that has the controller: the Menu
    // object in menu scenes and the Canvas in levels.
    PauseMenuController menu = Host.Objects.Select(o => o.GetComponent<PauseMenuController>()).FirstOrDefault(c => c != null);
    if (button == null || menu == null) return false;
    try
    {
        button.Invoke(menu, null);
    }
    catch (TargetInvocationException e)
    {
        // Like Host's own reports, an exception from the button is printed and the command still
        // counts as handled.
        Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} (PauseMenuController.{button.Name})");
    }
    // The click's frame, which ends with any load, then the first frame that shows the result.
    Host.Frame();
    Host.Frame();
    return true;
}

static void Show()
{
    GameObject camera = GameObject.Find("Main Camera");
    // The camera test uses Object's bool conversion, so a destroyed camera counts as absent. The
    // cast to Vector2 drops z.
    Console.WriteLine("== " + SceneManager.GetActiveScene().name + (camera ? ", camera at " + (Vector2)camera.transform.position : ""));
    foreach (GameObject o in Host.Objects)
    {
        List<string> shows = new List<string>();
        // Newlines become " / " so that each object stays on one printed line.
        if (o.GetComponent<Text>() is Text text) shows.Add("text \"" + text.text?.Replace("\n", " / ") + "\"");
        if (o.GetComponent<Slider>() is Slider slider) shows.Add("value " + slider.value);
        if (o.GetComponent<Image>() != null) shows.Add("image");
        if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) shows.Add(sprite.enabled ? "sprite " + (sprite.sprite ? sprite.sprite.name : "none") : "hidden");
        if (o.GetComponent<Animator>() is Animator animator && animator.Parameters.Count > 0)
            shows.Add(string.Join(" ", animator.Parameters.Select(p => p.Key + "=" + (p.Value is float f ? f.ToString("0.##") : p.Value))));
        // Objects that have none of these components are not printed.
        if (shows.Count > 0) Console.WriteLine("  " + PathOf(o.transform) + " " + (Vector2)o.transform.position + ": " + string.Join(", ", shows));
    }
}

// This builds the path from the root down, such as "Canvas/HealthBar/Fill".
static string PathOf(Transform t) => t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
