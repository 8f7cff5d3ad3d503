/*
 * Drives the engine through Program.Load and Program.Frame and checks the resulting state:
 * platform selection and turning in SampleScene, player movement and box drops in puzz2 and
 * LastScene, and scene loading on Q and W. Each test calls Load first, because Load resets the
 * shared objects, the requested scene and the set of started behaviours.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that the tests, which share the engine's static state, run one at a time.
public class GameTests
{
    /// <summary>
    /// SingleOrDefault returns null when no object has the name and throws when two do.
    /// </summary>
    static GameObject Find(string name) => SceneManager.objects.SingleOrDefault(o => o.name == name);

    static string Behaviours() =>
        string.Join(" ", SceneManager.objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Select(b => b.GetType().Name));

    static string Selected()
    {
        GameObject[] platforms = SceneManager.objects.Where(o => o.GetComponent<platformScript>() != null).ToArray();
        // Each platform's isActive must match its Animator's "active" bool, and Assert.Single then
        // requires exactly one active platform.
        Assert.All(platforms, o => Assert.Equal(o.GetComponent<platformScript>().isActive, o.GetComponent<Animator>().GetBool("active")));
        return Assert.Single(platforms, o => o.GetComponent<platformScript>().isActive).name;
    }

    [Fact]
    public void UpAndDownMoveTheSelectionOneStepAPressAndStopAtTheEnds()
    {
        Program.Load("SampleScene");
        // The first frame runs Start on every behaviour; circle3 is selected before any key is
        // pressed.
        Program.Frame();
        Assert.Equal("circle3", Selected());
        foreach ((KeyCode key, string selected) in new[] {
            (KeyCode.UpArrow, "circle2"), (KeyCode.UpArrow, "circle1"), (KeyCode.UpArrow, "circle1"),
            (KeyCode.DownArrow, "circle2"), (KeyCode.DownArrow, "circle3"), (KeyCode.DownArrow, "circle4"), (KeyCode.DownArrow, "circle4") })
        {
            // Held over two frames, the key still moves the selection once.
            Program.Frame(key);
            Program.Frame(key);
            Assert.Equal(selected, Selected());
            // The empty frame releases the key, so the next frame sees a fresh press, because
            // Frame copies the previous held keys into Input.before.
            Program.Frame();
        }
    }

    [Fact]
    public void LeftAndRightTurnOnlyTheSelectedPlatform()
    {
        Program.Load("SampleScene");
        // Three held LeftArrow frames leave circle3 at -3 degrees and one RightArrow frame brings
        // it to -2, so each frame turns it by one degree.
        for (int i = 0; i < 3; i++) Program.Frame(KeyCode.LeftArrow);
        Assert.Equal(-3, Program.Turn(Find("circle3").transform.rotation), 3);
        Program.Frame(KeyCode.RightArrow);
        Assert.Equal(-2, Program.Turn(Find("circle3").transform.rotation), 3);
        foreach (string other in new[] { "circle1", "circle2", "circle4" })
            Assert.Equal(0, Program.Turn(Find(other).transform.rotation), 3);
    }

    [Theory]
    [InlineData("puzz2")]
    [InlineData("LastScene")]
    public void HoldingRightMovesThePlayerThatDropsOneBoxATenthOfASecondLater(string scene)
    {
        Program.Load(scene);
        GameObject player = Find("player");
        // Frame moves bodies before calling Update, so a force set in Update changes the position
        // only on the next frame; two frames are played before x is read.
        Program.Frame(KeyCode.RightArrow);
        Program.Frame(KeyCode.RightArrow);
        Vector3 seen = player.transform.position;
        Assert.True(seen.x > 0);
        Assert.Equal(0, seen.y);
        for (int frame = 1; frame < 6; frame++)
        {
            Program.Frame(KeyCode.RightArrow);
            Assert.Null(Find("box(Clone)"));
        }
        // The box appears on the sixth frame; on the seventh, Find (SingleOrDefault) still sees one.
        Program.Frame(KeyCode.RightArrow);
        Program.Frame(KeyCode.RightArrow);
        GameObject box = Find("box(Clone)");
        // The box is placed at the x seen after frame two and turned to -90 degrees, while the
        // player keeps moving past it.
        Assert.Equal(seen.x, box.transform.position.x);
        Assert.Equal(-90, Program.Turn(box.transform.rotation), 3);
        Assert.True(player.transform.position.x > seen.x);

        // Two empty frames let the player come to rest; a third frame must then leave x unchanged.
        Program.Frame();
        Program.Frame();
        float stopped = player.transform.position.x;
        Program.Frame();
        Assert.Equal(stopped, player.transform.position.x);
    }

    [Theory]
    [InlineData("SampleScene", KeyCode.Q, "puzz2")]
    [InlineData("SampleScene", KeyCode.W, "SampleScene")]
    [InlineData("puzz2", KeyCode.Q, "LastScene")]
    [InlineData("puzz2", KeyCode.W, "puzz2")]
    [InlineData("LastScene", KeyCode.Q, "SampleScene")]
    [InlineData("LastScene", KeyCode.W, "LastScene")]
    public void SceneKeysLoadTheirScene(string scene, KeyCode key, string loaded)
    {
        // Console output is captured to read the "scene" line that Frame prints when a load is
        // requested, and it is restored before any assert can fail.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Load(scene);
        Program.Frame(key);
        Console.SetOut(console);
        Assert.Equal("scene " + loaded, output.ToString().Trim());
        string behaviours = Behaviours();
        Program.Load(loaded);
        // The behaviour types left by the key-triggered load must match those from a direct Load
        // of the same scene.
        Assert.Equal(Behaviours(), behaviours);
    }
}
