/*
 * Drives whole scenes through Player.Run and checks the screen lines and live objects. Keys wraps
 * a sequence of lines as the key input, one line per frame. Because lines are pulled one at a
 * time, iterator-based inputs run their assertions between frames: code after a yield sees the
 * state just after that line's frame.
 */
using UnityEngine;
using Xunit;

// Keys are read lazily: code between two key lines runs between two frames.
public class GameTests
{
    static string[] Play(int scene, IEnumerable<string> keys)
    {
        var screen = new StringWriter();
        Player.Run(Scenes.Load, scene, new Keys(keys), screen);
        // Output has one line per frame, plus "quit" at the end if the game quit, so [^1] is the
        // final state.
        return screen.ToString().Trim().Split('\n');
    }

    class Keys(IEnumerable<string> lines) : TextReader
    {
        readonly IEnumerator<string> frames = lines.GetEnumerator();
        /// <summary>
        /// Returning null when the lines run out ends Run's loop.
        /// </summary>
        public override string ReadLine() => frames.MoveNext() ? frames.Current : null;
    }

    static IEnumerable<string> Hold(string keys, int frames) => Enumerable.Repeat(keys, frames);

    [Theory]
    [InlineData(0, "Escape", "scene 1:")]
    [InlineData(1, "X C", "scene 2:")]
    [InlineData(1, "C", "scene 3:")]
    [InlineData(2, "Escape", "scene 3:")]
    [InlineData(3, "Escape X", "scene 0:")]
    [InlineData(3, "X C", "scene 2:")]
    [InlineData(4, "Space Escape", "scene 1:")]
    [InlineData(4, "Escape", "quit")]
    public void SceneKeysLoadTheirScenes(int scene, string keys, string last) =>
        Assert.StartsWith(last, Play(scene, [keys, ""])[^1]);

    [Fact]
    public void HeroWalksAtItsSpeedAndKeepsFacingItsWay()
    {
        Play(3, ["RightArrow", "RightArrow", "LeftArrow", "", ""]);
        Assert.Equal(5 * 0.02f, Hero.obj.transform.position.x, 4);
        Assert.Equal(-1, Hero.obj.transform.localScale.x);
    }

    [Fact]
    public void HeroJumpsFromTheGroundOnlyAndLands()
    {
        float top = 0;
        Play(3, Jump());
        Assert.InRange(top, 3.5f, 4);
        IEnumerable<string> Jump()
        {
            for (int i = 0; i < 100; i++)
            {
                yield return i == 1 || i == 20 ? "Space" : "";
                // This runs after the frame for the line just yielded, so the running maximum
                // covers every frame's position.
                top = MathF.Max(top, Hero.obj.transform.position.y);
            }
            // Reached when Run asks for a 101st line. The ground's top is -0.5 + 1/2 = 0 and the
            // hero's box is 1 high, so resting gives y = 0.5.
            Assert.Equal(0.5f, Hero.obj.transform.position.y);
        }
    }

    [Fact]
    public void EachEnemyTouchTakesTwentyAndTheFifthDestroysTheHero()
    {
        Assert.Contains("Vidas: 0;", Play(3, Touches())[^1]);
        IEnumerable<string> Touches()
        {
            yield return "";
            var (hero, virus) = (Hero.obj, GameObject.Find("virus1").transform);
            for (int i = 1; i <= 5; i++)
            {
                // Moving onto the virus makes the boxes overlap and adds the pair to the touching
                // set, so the enter message fires once; moving away to x = -5 clears the pair so
                // the next touch fires again.
                hero.transform.position = virus.position;
                yield return "";
                Assert.Equal(100 - 20 * i, hero.vida);
                hero.transform.position = new Vector3(-5, 0.5f, 0);
                yield return "";
            }
            Assert.Null(GameObject.Find("Hero"));
            Assert.Null(Hero.obj);
        }
    }

    [Fact]
    public void TouchingFinLoadsTheEndScene() =>
        Assert.StartsWith("scene 4:", Play(3, Hold("RightArrow", 300))[^1]);

    [Fact]
    public void ReboteSetsTheBounceSpeedAndKeepsTheHorizontal()
    {
        Play(3, Hold("RightArrow", 5));
        Hero.obj.Rebote();
        Assert.Equal(new Vector2(5, 7.5f), Hero.obj.GetComponent<Rigidbody2D>().velocity);
    }

    [Theory]
    [InlineData("RightArrow", "Main Camera (10.00, 0.50)")]
    [InlineData("LeftArrow", "Main Camera (0.00, 0.50)")]
    public void CameraFollowsTheHeroWithinItsBounds(string keys, string view) =>
        Assert.Contains(view, Play(3, Hold(keys, 120))[^1]);

    [Fact]
    public void VirusPatrolsAtItsSpeedBetweenItsWaypoints()
    {
        float fastest = 0;
        Play(3, Patrol());
        // The fastest single-frame move should equal speed times the fixed step: 2 × 0.02 = 0.04.
        Assert.Equal(2 * 0.02f, fastest, 4);
        IEnumerable<string> Patrol()
        {
            yield return "";
            var virus = GameObject.Find("virus1").transform;
            for (int i = 0; i < 200; i++)
            {
                Vector2 before = virus.position;
                yield return "";
                fastest = MathF.Max(fastest, Vector2.Distance(before, virus.position));
                Assert.InRange(virus.position.x, 7, 9);
            }
        }
    }

    [Fact]
    public void SyringePickUpShowsItsEffectThenRemovesBoth()
    {
        var effect = Play(3, [.. Hold("RightArrow", 30), .. Hold("", 30)]).Where(line => line.Contains("Brillo")).ToList();
        // effect[0] is the first frame showing the glow: by then the syringe is no longer drawn
        // and the counter already reads 1.
        Assert.InRange(effect.Count, 24, 26);
        Assert.DoesNotContain("Jeringa (", effect[0]);
        Assert.Contains("Jeringas: 1;", effect[0]);
        Assert.Null(GameObject.Find("Jeringa"));
    }
}
