/*
 * Plays the house through Engine.Run commands and checks the printed screen and the live objects
 * against the game's rules. The constructor rebuilds level 0 before each test, and the helpers
 * walk the player onto an object and click it, either to take it or to open the wire menu. Begin
 * resets neither PlayerPrefs nor Time.time, so values saved by one test are still there in the
 * next.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the house from its start through the example's commands, as a player would.
public class JobTests {
    public JobTests() => Engine.Begin();

    static string Run(string command) => Engine.Run(command);
    static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag);
    static multipleRaycast Player => Tagged("Player").GetComponent<multipleRaycast>();
    /// <summary>
    /// Counts the lines of the where reply; with no ghost the reply is one error line, so this
    /// reads 1, not 0.
    /// </summary>
    static int Ghosts => Run("where Fantasma").Count(c => c == '\n');
    static float Apart(GameObject found) => (found.transform.position - Tagged("Player").transform.position).magnitude;
    /// <summary>
    /// Puts the player at the object's x and z at height 0, back units toward -z; the move
    /// command's two frames let the triggers fire.
    /// </summary>
    static string MoveTo(GameObject found, float back = 0) => Run(FormattableString.Invariant($"move {found.transform.position.x} 0 {found.transform.position.z - back}"));
    static string TakeBook() {
        MoveTo(Tagged("Libro"));
        return Run("click");
    }
    static string OpenWires() {
        MoveTo(Tagged("Bomba"));
        return Run("click");
    }
    static void FindKeta() {
        // Six short of Keta in z is within the 10-unit ray range and outside the 2-unit trigger,
        // and looking at her lets a ray hit her collider.
        MoveTo(GameObject.Find("Keta(Clone)"), 6);
        Run("look Keta");
    }

    [Fact]
    public void ARoundStartsWithEachObjectOnItsOwnSpotAndTheKeyAndBombLowered() {
        GameObject[] placed = { Tagged("Bomba"), Tagged("Llave"), GameObject.Find("Keta(Clone)"), GameObject.Find("Fantasma(Clone)") };
        // Spots are 10 apart on x, so x/10 rounded is the spot index; four distinct indices means
        // no two share a spot.
        Assert.Equal(4, placed.Select(found => Math.Round(found.transform.position.x / 10)).Distinct().Count());
        Assert.Equal(0, Tagged("Bomba").transform.position.y, 3);
        Assert.Equal(0, Tagged("Llave").transform.position.y, 3);
        Assert.Equal(2.05, placed[2].transform.position.y, 3);
        Assert.Equal(0, Tagged("Libro").transform.position.y);
    }

    [Fact]
    public void TheBombCountsDownAndExplodesAtZero() {
        string screen = Run("wait 1");
        Assert.Contains("textoTimer: 6:58", screen);
        Assert.Contains("BOMB TIMER: 6:58", screen);
        Assert.Contains("BOMB TIMER: 6:00", Run("wait 59"));
        Assert.Contains("BOMB TIMER: 0:0", Run("wait 360"));
        // Level 2 builds nothing, so its screen starts with its number alone.
        Assert.StartsWith("level 2", Run("wait 2"));
    }

    [Fact]
    public void OnceDefusedTheTimerLabelGoesAndZeroDoesNothing() {
        TakeBook();
        OpenWires();
        Assert.DoesNotContain("BOMB TIMER", Run("button Cut " + objetosScript.nombreColor + " wire"));
        // 421 seconds outlasts the whole countdown, yet the level stays 0 once the bomb is
        // defused.
        Assert.StartsWith("level 0", Run("wait 421"));
    }

    [Fact]
    public void EscapeReloadsTheHouse() {
        GameObject bomb = Tagged("Bomba");
        Run("wait 2");
        string screen = Run("key escape");
        // The bomb from before the reload was destroyed, so its bool conversion is false; the new
        // bomb's timer starts over.
        Assert.False(bomb);
        Assert.Contains("BOMB TIMER: 6:59", screen);
    }

    [Fact]
    public void TakingTheKeyBringsFiveMoreGhosts() {
        MoveTo(Tagged("Llave"));
        Assert.Contains("GUITexto: That's the second biggest key I've ever seen. (white)", Run("click"));
        Assert.Equal(1, Player.tengoLlave);
        // One ghost from the start plus five more.
        Assert.Equal(6, Ghosts);
    }

    [Fact]
    public void TakingTheBookNamesTheWireAndBringsFiveMoreGhosts() {
        Assert.Matches("GUITexto: It only says 'Just cut the (RED|GREEN|BLUE) one'.", TakeBook());
        Assert.Equal(6, Ghosts);
    }

    [Fact]
    public void CuttingTheBooksWireDefusesTheBomb() {
        TakeBook();
        // GUI.Button draws its label in brackets, which is how the menu's buttons appear on the
        // screen.
        Assert.Contains("[Cut BLUE wire]", OpenWires());
        GameObject bomb = Tagged("Bomba");
        Run("button Cut " + objetosScript.nombreColor + " wire");
        Assert.False(bomb);
        Assert.True(Tagged("Player").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Player.tengoBomba);
        // Eleven is the starting ghost plus five for the book and five for the bomb.
        Assert.Equal(11, Ghosts);
    }

    [Fact]
    public void WireMenuRules() {
        OpenWires();
        // Without the book, key 2 cuts green; the round is lost, level 2 is requested, and the
        // colour is saved.
        Assert.StartsWith("level 2", Run("key 2"));
        Assert.Equal("GREEN", PlayerPrefs.GetString("color"));

        Engine.Begin();
        TakeBook();
        // The wrong colour is RED unless the book says RED, then GREEN, so it is never BLUE and
        // always key 1 or 2.
        string wrong = new[] { "RED", "GREEN", "BLUE" }.First(colour => colour != objetosScript.nombreColor);
        OpenWires();
        Assert.StartsWith("level 2", Run("key " + (wrong == "RED" ? 1 : 2)));
        Assert.Equal(wrong, PlayerPrefs.GetString("color"));

        Engine.Begin();
        OpenWires();
        // Stepping away from the bomb closes the menu, so its buttons are no longer drawn.
        Assert.DoesNotContain("[Cut RED wire]", Run("move 0 0 0"));
    }

    [Fact]
    public void KetaAnswersOnlyOnceFound() {
        OpenWires();
        Assert.Contains("GUITexto: I have to find her first! (white)", Run("key 4"));
        FindKeta();
        OpenWires();
        // Once Keta has been found her answer shows in magenta, unlike the white messages.
        Assert.Matches(@"GUITexto: .+ \(magenta\)", Run("button Ask Keta"));
    }

    [Fact]
    public void KeyFiveGivesThePlayersThought() {
        OpenWires();
        Assert.Contains("GUITexto: I don't know anything about bombs. I need more info.", Run("key 5"));
        TakeBook();
        OpenWires();
        Assert.Contains("GUITexto: I should do what the book says.", Run("key 5"));
    }

    [Fact]
    public void AMessageStaysFiveSeconds() {
        MoveTo(Tagged("Llave"));
        Run("click");
        Assert.Contains("GUITexto: That's", Run("wait 4.9"));
        // The click's message is still shown after 4.9 seconds and gone 0.3 seconds later, past
        // five.
        Assert.DoesNotContain("GUITexto:", Run("wait 0.3"));
    }

    [Fact]
    public void TheTelevisionTalksOnlyWithinItsTrigger() {
        // At the start the television is about 14 away, outside its trigger, so a click shows
        // nothing.
        Assert.DoesNotContain("GUITexto:", Run("click"));
        MoveTo(GameObject.Find("Tele"));
        Assert.Matches(@"GUITexto: (Simpsons time!|Not the best time to watch a horror movie.) \(white\)", Run("click"));
    }

    [Fact]
    public void AGhostInSightChasesThenDriftsBackAndEatsThePlayer() {
        GameObject ghost = GameObject.Find("Fantasma(Clone)");
        GameObject light = Tagged("Light");
        MoveTo(ghost, 8);
        float start = Apart(ghost);
        Run("look Fantasma");
        Run("wait 1");
        float near = Apart(ghost);
        Assert.True(near < start - 1);
        Assert.True(ghost.GetComponent<AudioSource>().isPlaying);
        Run("look 0 0 -1");
        Run("wait 2");
        Assert.True(Apart(ghost) > near);
        // Up to sixty rounds of facing the ghost for half a second each, stopping once the level
        // changes; level 3 is the loss screen.
        for (int step = 0; step < 60 && Application.loadedLevel == 0; step++) {
            Run("look Fantasma");
            Run("wait 0.5");
        }
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(light.activeSelf);
    }

    [Fact]
    public void KetaOnceSeenFollows() {
        GameObject keta = GameObject.Find("Keta(Clone)");
        FindKeta();
        Run("move 0 0 0");
        Run("wait 10");
        Assert.True((keta.transform.position - new Vector3(0, 1, 1)).magnitude < 0.1f);
    }

    [Fact]
    public void TakingAllThreeWinsAndASlowerRoundKeepsTheBestTime() {
        string Round() {
            TakeBook();
            MoveTo(Tagged("Llave"));
            Run("click");
            OpenWires();
            return Run("button Cut " + objetosScript.nombreColor + " wire");
        }
        // The first round ends within a second, so both times read 0:00.
        Assert.Contains("level 1\nYOU ESCAPED!\nYour Time: 0:00\nBest Time: 0:00", Round());
        Run("button Try again");
        // Sixty-one seconds of waiting make the next round 1:01, slower, so the best time stays
        // 0:00.
        Run("wait 61");
        Assert.Contains("Your Time: 1:01\nBest Time: 0:00", Round());
    }

    [Fact]
    public void TheLossScreenSpeaksWhenItsSoundEnds() {
        Engine.Load(3);
        Assert.DoesNotContain("YOU WERE EATEN", Run("wait 2.9"));
        // The loss clip lasts three seconds, so its text and button appear between 2.9 and 3.1
        // seconds.
        Assert.Contains("IN CASE YOU DIDN'T NOTICE\nYOU WERE EATEN\n...\nAND YOU WERE TASTY.\n[Try again]", Run("wait 0.2"));
        Assert.StartsWith("level 0", Run("button Try again"));
    }

    [Fact]
    public void TheWinScreenShowsTheTimes() {
        // Set directly, so the win screen prints these strings without a round being played.
        PlayerPrefs.SetString("totalTime", "2:05");
        PlayerPrefs.SetString("bestString", "1:30");
        Engine.Load(1);
        Assert.Contains("YOU ESCAPED!\nYour Time: 2:05\nBest Time: 1:30", Run("wait 0.1"));
        Assert.StartsWith("level 0", Run("button Try again"));
    }

    [Fact]
    public void EliminarExistentesRemovesEveryGhost() {
        MoveTo(Tagged("Llave"));
        Run("click");
        Run("send SpotsManager eliminarExistentes");
        // With every ghost gone, where finds no live match and returns the error line.
        Assert.Equal("no live object named Fantasma\n", Run("where Fantasma"));
    }

    [Fact]
    public void AnUnknownCommandOrNameChangesNothing() {
        float before = Time.timeSinceLevelLoad;
        Assert.Equal("unknown command: clik\n", Run("clik"));
        Assert.Equal("no live object named Nadie\n", Run("look Nadie"));
        // Neither reply runs a frame, so the level clock has not moved.
        Assert.Equal(before, Time.timeSinceLevelLoad);
    }
}
