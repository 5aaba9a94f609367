// The engine's part: builds the scene in code, starts the scripts, and turns each typed line into
// the press that the scene would send, followed by a frame.
using UnityEngine;
using UnityEngine.UI;

// Runs the two scripts against stub components from a console loop. It wires up the scene objects,
// calls Start on ColorManager and then on MainScript, and prints the first screen. After that,
// each input line triggers one script method followed by a frame. A frame runs Update on both
// scripts, fires any due repeating calls and prints three lines, the last of which ends with "play
// over:", which the tests use to split the output.
var colors = new GameObject().AddComponent<ColorManager>();
colors.colorArray = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };
// Four tagged images that no script field references; Frame prints their colours in the order they
// were created.
var buttons = Enumerable.Range(0, 4).Select(_ => new GameObject { tag = "backgroundTag" }.AddComponent<Image>()).ToArray();
var bigButton = new GameObject { tag = "BigButtonBackground" }.AddComponent<Image>();
colors.insideCircleImage = new GameObject().AddComponent<Image>();
colors.headerTop = new GameObject().AddComponent<Text>();
colors.headerDown = new GameObject().AddComponent<Text>();

var sounds = new GameObject();
sounds.AddComponent<AudioSource>();
var main = sounds.AddComponent<MainScript>();
// The stub prints a clip's name when it is played, so these names show in the output which sound
// played.
main.clip = Enumerable.Range(0, 4).Select(n => new AudioClip { name = "laugh" + n }).ToArray();
main.sponsorSounds = new[] { new AudioClip { name = "sponsor0" }, new AudioClip { name = "sponsor1" } };
main.poToggle = new GameObject().AddComponent<Toggle>();
main.gpArrow = new GameObject();

colors.SendMessage("Start");
main.SendMessage("Start");
Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ');
    switch (words[0])
    {
        // A press or link line without a number throws in int.Parse and ends the program.
        case "press": main.ButtonPress(int.Parse(words[1])); break;
        case "random": main.ButtonRandomPress(); break;
        case "sponsor": main.ButtonSpondsoredPress(); break;
        case "link": main.GoToLink(int.Parse(words[1])); break;
        case "toggle":
            // The flip comes first and the handler second, as a click changes the toggle before
            // its listener runs.
            main.poToggle.isOn = !main.poToggle.isOn;
            main.PlayOverToggle();
            break;
        case "circle": colors.BigRandomPress(); break;
        case "recolor": colors.BackgroundRecolor(); break;
        case "exit": main.EndApplication(); break;
        case "escape": Input.keyDown = KeyCode.Escape; break;
    }
    Frame();
    // Cleared after the frame so that GetKeyDown reports Escape in exactly one Update.
    Input.keyDown = null;
}

void Frame()
{
    colors.SendMessage("Update");
    main.SendMessage("Update");
    // Repeating calls come due by wall-clock time, so whether one fires here depends on how long
    // the program has been running.
    MonoBehaviour.RunDueInvokes();
    string Hex(Image image) => ColorUtility.ToHtmlStringRGBA(image.color);
    Console.WriteLine("header: " + colors.headerTop.text + " | " + colors.headerDown.text);
    Console.WriteLine("colours: circle " + Hex(colors.insideCircleImage) + ", big button " + Hex(bigButton)
        + ", buttons " + string.Join(" ", buttons.Select(Hex)));
    Console.WriteLine("arrow: " + (main.gpArrow.activeSelf ? "shown" : "hidden") + ", play over: " + (main.poToggle.isOn ? "on" : "off"));
}
