// El arranque: hace la parte de Unity con lo que se escribe, una linea por frame, y muestra la pantalla.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene(0);
bool quit = false;
Application.quitting += () => quit = true;
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine(Program.Line(line));
}

public partial class Program
{
    // una linea es un frame de 0.02 s, o N frames si acaba en *N
    public static string Line(string line)
    {
        var repeat = Regex.Match(line, @"\*(\d+)\s*$");
        string said = "";
        Input.axes.Clear();
        Input.held.Clear();
        foreach (var word in line.Substring(0, repeat.Success ? repeat.Index : line.Length).Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var axis = word.Split('=');
            if (axis.Length == 2 && (axis[0] == "Horizontal" || axis[0] == "Vertical") && float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                Input.axes[axis[0]] = value;
            else if (word == "Jump" || word == "Crouch" || word == "C")
                Input.held.Add(word);
            else if (word == "start" && SceneManager.activeScene == 1)
                Scenes.uiManager.StartGame();
            else if (word == "exit" && SceneManager.activeScene == 1)
                Scenes.uiManager.ExitGame();
            else
                said += $"not known here: {word}\n";
        }
        for (int i = repeat.Success ? int.Parse(repeat.Groups[1].Value) : 1; i > 0; i--)
        {
            Host.Frame(0.02f);
        }
        return said + Screen();
    }

    private static string Screen()
    {
        string screen = $"t={Time.time:F2} scene={SceneManager.activeScene}";
        if (SceneManager.activeScene != 1) return screen;
        var player = Scenes.playerController;
        var camera = Scenes.cameraController.transform;
        var playing = string.Join(",", Scenes.obstacles.Where(a => a.isPlaying).Select(a => a.gameObject.name));
        return screen + $" menu={Scenes.uiManager.menu} status={Scenes.gameManager.status} timer={Scenes.timeText.text} children={Scenes.gameManager.childrenDiscovered}"
            + $" | player={player.transform.position} facing={player.transform.eulerAngles.y:F0} active={player.gameObject.activeSelf}"
            + $" canMove={player.canMove} canJump={player.canJump} isCrouched={player.isCrouched} canCrouch={player.GetComponent<Animator>().GetBool("canCrouch")} mesh={player.transform.GetChild(0).eulerAngles.y:F0}"
            + $" | camera={Scenes.cameraController.camera} {camera.localPosition} pivot={camera.parent.eulerAngles.y:F0}"
            + $" | bear={Scenes.bear.transform.position} playing={(playing == "" ? "-" : playing)}"
            + $" spawned={Host.objects.Count(o => o.name.EndsWith("(Clone)"))} selfDestroy={Host.objects.Contains(Scenes.selfDestroy)}";
    }
}
