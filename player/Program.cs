// The player: does the Unity player's part for Blind Bird Hunt on the stand-in engine. It builds the
// scenes' objects, runs the frame loop and turns typed lines into mouse and keyboard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Length of one frame in seconds; every frame advances Time.time by this much, and "wait"
    /// turns its seconds into a count of such frames.
    /// </summary>
    const float frame = 0.02f;
    /// <summary>
    /// Set by the Application.quitting handler; the read loop checks it only before reading the
    /// next line.
    /// </summary>
    static bool quit;

    public static void Main()
    {
        // The command that triggers Application.Quit still gets its screen line printed, and the
        // loop ends before the next read.
        Application.quitting += () => quit = true;
        Load("blindBirdHunt");
        string line;
        // The loop also ends at end of input, when ReadLine gives null; a rejected line prints the
        // usage text and runs no frame.
        while (!quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line) ? Screen() : "commands: click | key F1, F2, F9, R or Escape | mouse DX DY | wait SECONDS");
    }

    public static void Load(string scene)
    {
        // LoadScene clears the live objects and then calls this builder, so it must be set first;
        // any later LoadScene, from a script or a test, rebuilds through Build as well.
        SceneManager.sceneBuilder = Build;
        SceneManager.LoadScene(scene, LoadSceneMode.Single);
    }

    // Runs one typed command; false when it is none.
    public static bool Command(string line)
    {
        // Dropping empty entries lets extra spaces pass; the words themselves are compared
        // case-sensitively.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        KeyCode key;
        float x = 0, y = 0;
        // Input values set here are read by the scripts during the frame at the end of this
        // method, and PlayerLoop.Frame clears them afterwards, so each click or key lasts exactly
        // one frame.
        if (word.Length == 1 && word[0] == "click")
            Input.mouseButtonDown = true;
        else if (word.Length == 2 && word[0] == "key" && Enum.TryParse(word[1], out key))
            Input.keyDown = key;
        else if (word.Length == 3 && word[0] == "mouse" && Number(word[1], out x) && Number(word[2], out y))
        {
            // The mouse move becomes the Mouse X and Mouse Y axis values for that single frame.
            Input.mouseX = x;
            Input.mouseY = y;
        }
        else if (word.Length == 2 && word[0] == "wait" && Number(word[1], out x))
        {
            // This runs one frame fewer than round(x / 0.02), because the closing frame below
            // makes up the count. For "wait 1", round gives 50, so the loop runs 49 frames plus 1,
            // which is 50. For "wait 0.02" the loop runs none. For "wait 0" or a negative number
            // one frame still runs.
            for (int i = 1; i < Math.Round(x / frame); i++)
                PlayerLoop.Frame(frame);
        }
        else
            return false;
        // Every accepted command runs at least this one frame.
        PlayerLoop.Frame(frame);
        return true;
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same on any machine; NumberStyles.Float allows a
    /// sign, a decimal point and an exponent.
    /// </summary>
    static bool Number(string text, out float number) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

    static string Format(string format, params object[] values) => string.Format(CultureInfo.InvariantCulture, format, values);

    // One line of what the screen shows.
    static string Screen()
    {
        // eulerAngles gives angles from 0 to 360, so a pitch of 350 means 10 degrees upward.
        Vector3 look = Camera.main.transform.rotation.eulerAngles;
        // A pitch over 180 is printed as negative, so 350 becomes -10; negative pitch means
        // looking up.
        string shown = Format("{0:0.00} s, yaw {1:0.#}, pitch {2:0.#}", Time.time, look.y, look.x > 180 ? look.x - 360 : look.x);
        foreach (Text text in GameObject.FindObjectsOfType<Text>())
        {
            // Disabled texts and fully clear ones (alpha under 0.005) are left out; alpha is
            // printed capped at 1.
            if (text.enabled && text.color.a >= 0.005f)
                shown += Format(" | {0}: \"{1}\" alpha {2:0.00}", text.gameObject.name, text.text, Math.Min(text.color.a, 1));
        }
        foreach (LineRenderer line in GameObject.FindObjectsOfType<LineRenderer>())
        {
            if (line.enabled)
                shown += Format(" | line from {0} to {1}", line.GetPosition(0), line.GetPosition(1));
        }
        // A negative z means the object is behind the camera, and its x and y are then not where
        // it would appear.
        foreach (MeshRenderer renderer in GameObject.FindObjectsOfType<MeshRenderer>())
        {
            Vector3 seen = Camera.main.WorldToScreenPoint(renderer.transform.position);
            if (renderer.enabled)
                shown += Format(" | {0} on screen at ({1:0}, {2:0}){3}", renderer.gameObject.name, seen.x, seen.y, seen.z < 0 ? ", behind" : "");
        }
        return shown;
    }

    // "blindBirdHunt" has one bird, "blindBirdHunt2" three, around the camera at the origin.
    static void Build(string scene)
    {
        // Any other scene name builds the one-bird scene.
        bool three = scene == "blindBirdHunt2";
        // The tests find the camera by this name.
        GameObject player = new GameObject("Main Camera");
        player.AddComponent<Camera>();
        player.AddComponent<AudioSource>();
        player.AddComponent<MouseLook>();
        if (three)
            player.AddComponent<gunShoot2>();
        else
            player.AddComponent<gunShoot>();
        player.AddComponent<loader>();

        // The camera starts facing +z, so Bird1 is 20 units straight ahead and 3 up.
        Bird("Bird1", new Vector3(0, 3, 20));
        if (three)
        {
            // The two extra birds sit behind the camera, one to each side.
            Bird("Bird2", new Vector3(17, 4, -10));
            Bird("Bird3", new Vector3(-16, 2, -12));
        }

        GameObject industry = new GameObject("Industry1");
        industry.transform.position = new Vector3(-40, 0, 10);
        industry.AddComponent<AudioSource>().clip = Clip("knock");
        industry.AddComponent<industryKnock>();

        // "Text" starts enabled but with alpha 0; "LostText" and "WinText" start disabled at full
        // alpha.
        AddText("Text", "", 0).gameObject.AddComponent<SetAchievment>();
        AddText("LostText", "The industry heard your shot.", 1).gameObject.AddComponent<lostText>();
        // The line starts hidden.
        new GameObject("Line").AddComponent<LineRenderer>().enabled = false;
        AddText("WinText", "All birds down. R plays again.", 1);

        // A placeholder for the inside-out sphere of the surroundings.
        Mesh sphere = new Mesh();
        // The mesh has four normals and two triangles, which share vertices 0 and 2.
        sphere.normals = new[] { new Vector3(0, 0, 1), new Vector3(0, 1, 0), new Vector3(1, 0, 0), new Vector3(0, -1, 0) };
        sphere.SetTriangles(new[] { 0, 1, 2, 0, 2, 3 }, 0);
        GameObject surroundings = new GameObject("Surroundings");
        surroundings.AddComponent<MeshFilter>().mesh = sphere;
        surroundings.AddComponent<ReverseNormals>();
    }

    static void Bird(string name, Vector3 position)
    {
        GameObject bird = new GameObject(name);
        bird.transform.position = position;
        bird.AddComponent<AudioSource>().clip = Clip("chirp");
        // The bird's mesh starts hidden; the tests show F9 toggling it.
        bird.AddComponent<MeshRenderer>().enabled = false;
        bird.AddComponent<birdBehave>();
        bird.AddComponent<cheatBirdSee>();
    }

    /// <summary>
    /// The cast gives null when the file is missing, because Load returns null then.
    /// </summary>
    static AudioClip Clip(string name) => (AudioClip)Resources.Load(name, typeof(AudioClip));

    // The Text starts empty and clear; the others show their message, but start off.
    static Text AddText(string name, string message, float alpha)
    {
        Text text = new GameObject(name).AddComponent<Text>();
        text.text = message;
        text.color = new Color(1, 1, 1, alpha);
        // Enabled exactly when the alpha is 0.
        text.enabled = alpha == 0;
        return text;
    }
}
