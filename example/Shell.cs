/*
 * Drives the game from text commands on standard input, the way a player's touches would. Main
 * registers the scenes, points PlayerPrefs at a file, boots to the menu, then runs commands until
 * input ends or the game quits, and saves prefs at the end. Commands act only on what is showing:
 * Visible keeps components outside any window or inside an open one, Click picks a target by name
 * or by its shown text, and Look reports the open windows along with aiming hints. Every command
 * that acts runs three more frames so the game can respond.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the boot scene, runs frames and carries out typed commands
/// (press, slide, drag, tap, wait, look) as a player's touches would.
/// </summary>
public static class Shell
{
    /// <summary>
    /// Each step simulates one frame, so one second takes 30 steps.
    /// </summary>
    public const float Frame = 1f / 30f;
    /// <summary>
    /// Every tap and drag starts from this point.
    /// </summary>
    static readonly Vector2 centre = new Vector2(540f, 960f);

    public static void Main()
    {
        Scenes.Register();
        PlayerPrefs.File = "game.prefs";
        Boot();
        string line;
        while (!Host.QuitCalled && (line = Console.ReadLine()) != null) Execute(line);
        // Saving happens once, after the loop ends.
        PlayerPrefs.Save();
    }

    /// <summary>Loads scene 0 and runs frames until the menu is up.</summary>
    public static void Boot()
    {
        SceneManager.LoadScene(0);
        // Boot allows up to 100 frames, about 3.3 seconds, to reach scene 1, then runs three more.
        for (int i = 0; i < 100 && SceneManager.GetActiveScene().buildIndex != 1; i++) Host.Step(Frame);
        Run(Frame * 3);
    }

    public static void Run(float seconds)
    {
        // This steps while the elapsed time is below seconds, so wait 1 runs about 30 frames, a
        // wait of zero or less runs none, and a quit stops it early.
        for (float t = 0f; t < seconds && !Host.QuitCalled; t += Frame) Host.Step(Frame);
    }

    public static void Execute(string line)
    {
        // Empty entries are dropped, and arg rejoins the rest with single spaces, so a name with
        // spaces still matches.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string arg = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "press":
                if (!Click(arg)) Debug.Log("Nothing to press: " + arg);
                break;
            case "slide":
                var slider = Visible<Slider>().FirstOrDefault(s => s.name == words[1]);
                if (slider) slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                else Debug.Log("No slider: " + words[1]);
                break;
            case "drag":
                var delta = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                // Each phase is followed by one frame; "drag 50 -20" moves from the centre to
                // (590, 940).
                Touch(TouchPhase.Began, centre, Vector2.zero);
                Touch(TouchPhase.Moved, centre + delta, delta);
                Touch(TouchPhase.Ended, centre + delta, Vector2.zero);
                break;
            case "tap":
                Touch(TouchPhase.Began, centre, Vector2.zero);
                Touch(TouchPhase.Ended, centre, Vector2.zero);
                break;
            case "wait":
                Run(float.Parse(arg, CultureInfo.InvariantCulture));
                // wait and look return here, so they skip the three extra frames.
                return;
            case "look":
                Debug.Log(Look());
                return;
            default:
                Debug.Log("Commands: press NAME, slide NAME VALUE, drag DX DY, tap, wait SECONDS, look");
                return;
        }
        Run(Frame * 3);
    }

    static void Touch(TouchPhase phase, Vector2 position, Vector2 delta)
    {
        Host.Touch(phase, position, delta);
        Host.Step(Frame);
    }

    /// <summary>A button, toggle or enabled click trigger named so, or showing that text.</summary>
    static bool Click(string name)
    {
        // Matches by object name come first, and matches by shown text follow.
        var byName = Visible<Behaviour>().Where(b => b.name == name && Clickable(b));
        // A matching text counts through the nearest Button above it, or else the nearest
        // EventTrigger, and text hits list Buttons before triggers.
        var byText = Visible<Text>().Where(t => t.text == name).Select(t =>
            (Behaviour)t.GetComponentInParent<Button>() ?? t.GetComponentInParent<EventTrigger>()).Where(b => b != null && Clickable(b));
        var target = byName.Concat(byText.OrderBy(b => b is Button ? 0 : 1)).FirstOrDefault();
        if (target is Button button) button.onClick.Invoke();
        else if (target is Toggle toggle) toggle.isOn = !toggle.isOn;
        else if (target is EventTrigger trigger) trigger.OnPointerClick(new PointerEventData(EventSystem.current));
        return target != null;
    }

    static bool Clickable(Behaviour b) =>
        b is Button || b is Toggle || b is EventTrigger trigger && trigger.enabled && trigger.triggers.Count > 0 && !b.GetComponent<Button>();

    static T[] Visible<T>() where T : Component =>
        UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().Where(c => Open(c.GetComponentInParent<WindowPopup>())).ToArray();

    /// <summary>
    /// A window counts as open when its animator's current trigger is its show key.
    /// </summary>
    static bool Open(WindowPopup window) => window == null || window.animator.trigger == window.showTriggerKey;

    /// <summary>The open windows with their texts and buttons, the HUD, the hit labels, and the standing targets.</summary>
    public static string Look()
    {
        var text = new StringBuilder($"Scene {SceneManager.GetActiveScene().buildIndex}\n");
        var open = UnityEngine.Object.FindObjectsOfType(typeof(WindowPopup)).Cast<WindowPopup>().Where(Open);
        var game = UnityEngine.Object.FindObjectOfType<GameManager>();
        var hud = game ? game.windows.canvasIndicator : null;
        // The hit labels that are showing; with no animation here, a shown label stays shown.
        var pool = UnityEngine.Object.FindObjectOfType<FloatingTextPool>();
        // The pool is listed only while it has at least one FloatingText child.
        var labels = pool && pool.GetComponentInChildren<FloatingText>() ? pool.gameObject : null;
        // Output order is open windows, then the HUD, then the hit labels; null and inactive
        // entries are skipped.
        foreach (var window in open.Select(w => w.gameObject).Append(hud).Append(labels).Where(w => w && w.activeInHierarchy))
        {
            text.AppendLine("[" + window.name + "]");
            foreach (var label in window.GetComponentsInChildren<Text>().Where(t => t.text != ""))
                text.AppendLine($"  {label.transform.parent.name}/{label.name}: {label.text}");
            var buttons = window.GetComponentsInChildren<Behaviour>().Where(Clickable).Select(b => b.name).Distinct();
            if (buttons.Any()) text.AppendLine("  buttons: " + string.Join(", ", buttons));
        }
        var field = UnityEngine.Object.FindObjectOfType<Gamefield>();
        // Aiming hints appear only in the Play and Continue states.
        if (field && (game.GameState == GameState.Play || game.GameState == GameState.Continue)) text.Append(Aim(field.playerController));
        return text.ToString().TrimEnd();
    }

    /// <summary>Where each standing target lies from the view's centre, and the drag that aims at it.</summary>
    static string Aim(PlayerController view)
    {
        var text = new StringBuilder();
        // This is the number of degrees turned per pixel dragged; with sensitivity 1 and 0.1
        // degrees per pixel, 5° right and 2° down reads "drag 50 -20".
        float step = PlayerPrefs.GetFloat(Vars.SENSEVITY, Vars.DEFAULT_SENSEVITY) * view.degreesPerPixel;
        foreach (var target in UnityEngine.Object.FindObjectsOfType(typeof(Target)).Cast<Target>().Where(t => !t.isDown))
        {
            Vector3 to = target.targetZone.bestTargetTransform.position - view.transform.position;
            // DeltaAngle keeps yaw within −180 to 180, and a positive pitch means the target is
            // below the view direction.
            float yaw = Mathf.DeltaAngle(Yaw(view.transform.forward), Yaw(to)), pitch = Pitch(to) - Pitch(view.transform.forward);
            text.AppendLine($"Target {(yaw >= 0 ? "right" : "left")} {Mathf.Abs(yaw):0.0}°, {(pitch >= 0 ? "down" : "up")} {Mathf.Abs(pitch):0.0}°: drag {Mathf.RoundToInt(yaw / step)} {Mathf.RoundToInt(-pitch / step)}"
                + (target.invulnarable ? " (invulnerable)" : "") + (target.countUpLevel ? "" : " (not counted)"));
        }
        return text.ToString();
    }

    /// <summary>
    /// Yaw is 0 along +z and positive toward +x, so (1,0,1) gives 45.
    /// </summary>
    static float Yaw(Vector3 v) => Mathf.Atan2(v.x, v.z) * Mathf.Rad2Deg;
    /// <summary>
    /// Pitch is positive below the horizontal, so (0,−1,1) gives 45.
    /// </summary>
    static float Pitch(Vector3 v) => Mathf.Atan2(-v.y, Mathf.Sqrt(v.x * v.x + v.z * v.z)) * Mathf.Rad2Deg;
}
