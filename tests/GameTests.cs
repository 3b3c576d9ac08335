/*
 * Plays the game end to end: tests load a scene with Program.Load, advance it with typed command
 * strings, and check objects found by name. Load clears the objects and rebuilds them, but
 * Time.time keeps counting across tests, so every timing here is measured relative to the test's
 * own commands. The industry's knocks come at random times, so tests that need one poll frame by
 * frame until its sound starts. The last test builds a mesh by hand and runs PlayerLoop.Frame
 * directly, so it also steps whatever scene the previous test left loaded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine keeps static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a scene through the player program's scene building, frame loop and commands.
public class GameTests
{
    /// <summary>
    /// This throws a NullReferenceException when no object has the name, and gives null when the
    /// object lacks the component.
    /// </summary>
    static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    // The industry's timing is random: waits for a knock to start.
    static void WaitForKnock()
    {
        // Waiting out any knock already sounding means the loop below catches the start of a new
        // one.
        AudioSource knock = Find<AudioSource>("Industry1");
        while (knock.isPlaying)
            Program.Command("wait 0.02");
        // It gives up after 750 frames of 0.02 s, which is 15 seconds; if no knock comes, the
        // later asserts fail.
        for (int i = 0; i < 750 && !knock.isPlaying; i++)
            Program.Command("wait 0.02");
    }

    [Fact]
    public void TheCommandsAreOnlyTheListedOnes()
    {
        Program.Load("blindBirdHunt");
        // A wait with no number, a mouse with one value, and an unknown word are each rejected,
        // and none of them runs a frame.
        Assert.False(Program.Command("wait"));
        Assert.False(Program.Command("mouse 1"));
        Assert.False(Program.Command("jump"));
    }

    [Fact]
    public void LoaderLoadsThreeBirdsOnF2AndOneOnF1AndQuitsOnEscape()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Program.Load("blindBirdHunt");
        // F2 reloads into the three-bird scene, so every Find after it sees the newly built
        // objects.
        Program.Command("key F2");
        Assert.NotNull(Find<gunShoot2>("Main Camera"));
        Assert.NotNull(GameObject.Find("Bird3"));
        Program.Command("key F1");
        Assert.NotNull(Find<gunShoot>("Main Camera"));
        Assert.Null(GameObject.Find("Bird2"));
        Program.Command("key Escape");
        Assert.True(quit);
    }

    [Fact]
    public void MouseLookTurnsTheCameraAndStopsThePitchAt80()
    {
        Program.Load("blindBirdHunt");
        Transform camera = GameObject.Find("Main Camera").transform;
        // Yaw goes to 30; the negative Y raises the pitch angle to 10, which in these angles means
        // looking down. A further -100 would give 110, and the assertion expects the stop at 80.
        Program.Command("mouse 30 -10");
        Assert.Equal(30, camera.rotation.eulerAngles.y, 2);
        Assert.Equal(10, camera.rotation.eulerAngles.x, 2);
        Program.Command("mouse 0 -100");
        Assert.Equal(80, camera.rotation.eulerAngles.x, 2);
    }

    [Fact]
    public void TheBirdChirpsWithin10SecondsAndFallsASecondAfterItDies()
    {
        Program.Load("blindBirdHunt");
        AudioSource sound = Find<AudioSource>("Bird1");
        // 505 frames of 0.02 s make about 10.1 seconds.
        for (int i = 0; i < 505 && !sound.isPlaying; i++)
            Program.Command("wait 0.02");
        Assert.True(sound.isPlaying);
        birdBehave bird = Find<birdBehave>("Bird1");
        bird.die();
        Assert.True(bird.isDead());
        // At 0.9 s after death the chirp clip is still set; at 1.1 s the clip has changed and is
        // playing.
        Program.Command("wait 0.9");
        Assert.Equal("chirp", sound.clip.name);
        Program.Command("wait 0.2");
        Assert.Equal("laubbetter", sound.clip.name);
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void TheIndustryHidesAShotJustAfterAKnockButNotBetweenBursts()
    {
        Program.Load("blindBirdHunt");
        industryKnock industry = Find<industryKnock>("Industry1");
        Program.Command("wait 1");
        Assert.False(industry.getKnockHit());
        WaitForKnock();
        Assert.True(industry.getKnockHit());
    }

    [Fact]
    public void AShotJustAfterAKnockKillsTheBirdAheadAndAfterTheWinNoShotLosesAndRPlaysAgain()
    {
        Program.Load("blindBirdHunt");
        WaitForKnock();
        Program.Command("click");
        Assert.True(Find<birdBehave>("Bird1").isDead());
        Assert.Equal("BIRD KILLED", Find<Text>("Text").text);
        Assert.True(Find<Text>("WinText").enabled);
        // About 4 seconds after the win, a click plays the gun, yet neither the text nor the loss
        // state changes.
        Program.Command("wait 4.1");
        Program.Command("click");
        Assert.Equal("gun shot", Find<AudioSource>("Main Camera").clip.name);
        Assert.Equal("BIRD KILLED", Find<Text>("Text").text);
        Assert.False(Find<Text>("LostText").enabled);
        Program.Command("key R");
        Assert.False(Find<Text>("WinText").enabled);
    }

    [Fact]
    public void AShotBetweenKnocksLosesAndTheLevelStartsAgain5SecondsLater()
    {
        Program.Load("blindBirdHunt");
        GameObject camera = GameObject.Find("Main Camera");
        AudioSource gun = camera.GetComponent<AudioSource>();
        Program.Command("wait 1");
        // The scene is 1.02 s old here, before the first knock can come.
        Program.Command("click");
        Assert.Equal("YOU LOST", Find<Text>("Text").text);
        Assert.True(Find<Text>("LostText").enabled);
        Assert.True(Find<LineRenderer>("Line").enabled);
        Program.Command("wait 1");
        Program.Command("click");
        Assert.False(gun.isPlaying);
        // The reload sound is playing by about 2.1 s after the shot.
        Program.Command("wait 1.1");
        Assert.Equal("reload", gun.clip.name);
        Assert.True(gun.isPlaying);
        // The camera is still the same object about 4.9 s after the shot, and a new one exists by
        // about 5.1 s.
        Program.Command("wait 2.8");
        Assert.Same(camera, GameObject.Find("Main Camera"));
        Program.Command("wait 0.2");
        Assert.NotSame(camera, GameObject.Find("Main Camera"));
    }

    [Fact]
    public void AShotOnAKnockFacingAwayOrAsideMissesAndLosesNothing()
    {
        Program.Load("blindBirdHunt");
        // "mouse 180 0" faces away from Bird1; the second turn, "mouse -160 0", leaves the yaw at
        // 20, to one side.
        foreach (string turn in new[] { "mouse 180 0", "mouse -160 0" })
        {
            Program.Command(turn);
            Program.Command("wait 3.1");
            WaitForKnock();
            Program.Command("click");
            Assert.False(Find<birdBehave>("Bird1").isDead());
            Assert.False(Find<Text>("LostText").enabled);
        }
    }

    [Fact]
    public void EachShotKillsOneOfThreeBirdsAndOnlyTheLastWins()
    {
        Program.Load("blindBirdHunt2");
        birdBehave[] birds = GameObject.FindObjectsOfType<birdBehave>();
        // Moving Bird2 and Bird3 next to Bird1, all 20 ahead, puts all three in line; the count
        // shows each click kills exactly one.
        GameObject.Find("Bird2").transform.position = new Vector3(1, 3, 20);
        GameObject.Find("Bird3").transform.position = new Vector3(-1, 3, 20);
        for (int shot = 1; shot <= 3; shot++)
        {
            Assert.False(Find<Text>("WinText").enabled);
            Program.Command("wait 3.1");
            WaitForKnock();
            Program.Command("click");
            Assert.Equal(shot, birds.Count(b => b.isDead()));
        }
        Assert.True(Find<Text>("WinText").enabled);
        Program.Command("wait 4.1");
        Program.Command("click");
        Assert.Equal("BIRD KILLED", Find<Text>("Text").text);
        Assert.False(Find<Text>("LostText").enabled);
    }

    [Fact]
    public void TheLossMessageFadesInOverASecondAndOutByTheFourth()
    {
        Program.Load("blindBirdHunt");
        Text text = Find<Text>("Text");
        Program.Command("wait 1");
        Program.Command("click");
        Program.Command("wait 0.5");
        // The shot lands at about 1.02 s. Half a second later the alpha is near half on the way
        // in; 3.5 s after the shot it is near half on the way out; by 4.1 s it is nearly zero.
        Assert.InRange(text.color.a, 0.4f, 0.6f);
        Program.Command("wait 3");
        Assert.InRange(text.color.a, 0.4f, 0.6f);
        Program.Command("wait 0.6");
        Assert.InRange(text.color.a, 0, 0.03f);
    }

    [Fact]
    public void F9ShowsTheBirdAndF9AgainHidesIt()
    {
        Program.Load("blindBirdHunt");
        MeshRenderer bird = Find<MeshRenderer>("Bird1");
        Program.Command("key F9");
        Assert.True(bird.enabled);
        Program.Command("key F9");
        Assert.False(bird.enabled);
    }

    [Fact]
    public void ReverseNormalsTurnsTheMeshInsideOut()
    {
        Mesh mesh = new Mesh();
        mesh.normals = new[] { new Vector3(1, 2, 3) };
        mesh.subMeshCount = 2;
        mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
        mesh.SetTriangles(new[] { 3, 4, 5, 6, 7, 8 }, 1);
        GameObject sphere = new GameObject("Sphere");
        sphere.AddComponent<MeshFilter>().mesh = mesh;
        sphere.AddComponent<ReverseNormals>();
        PlayerLoop.Frame(0.02f);
        // Every normal is negated, and in each submesh the first two indices of every triangle are
        // swapped, which reverses the winding.
        Assert.Equal(new Vector3(-1, -2, -3), mesh.normals[0]);
        Assert.Equal(new[] { 1, 0, 2 }, mesh.GetTriangles(0));
        Assert.Equal(new[] { 4, 3, 5, 7, 6, 8 }, mesh.GetTriangles(1));
    }
}
