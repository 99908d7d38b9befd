/*
 * Drives the game through Host commands and checks the state line each command returns. The
 * constructor empties console input so the entry point's read loop ends at once, captures console
 * output in log for later checks, and re-runs the entry point to load the menu for each test.
 * After plays comma-separated commands in order and asserts that every given part occurs in the
 * last command's state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    readonly StringWriter log = new();

    public GameTests()
    {
        Console.SetIn(new StringReader(""));
        Console.SetOut(log);
        typeof(Host).Assembly.EntryPoint.Invoke(null, [new string[0]]);
    }

    static void After(string commands, params string[] parts)
    {
        string state = null;
        Array.ForEach(commands.Split(", "), command => state = Host.Do(command.Split(' ')));
        Array.ForEach(parts, part => Assert.Contains(part, state));
    }

    [Fact]
    public void MenusPlayPauseResumeGoHomeAndQuit()
    {
        After("click Play", "FinalV2 | cursor Locked");
        After("escape", "cursor None | time 0", "PauseCanvas");
        // Two spaces before the bar mean no canvas is active.
        After("escape", "cursor Locked | time 1", "canvases  |");
        After("escape, click Continue, escape, click Home", "Menu | cursor None | time 1");
        After("click Quit");
        Assert.Contains("Application.Quit", log.ToString());
    }

    [Fact]
    public void BookAndNotesOpenAndCloseWhenNothingIsAhead()
    {
        After("click Play, e, turn 90, e, e", "time 0", "canvases BookCanvas,NotesCanvas |");
        var sprite = Engine.Active<InteractableNotes>()[0].GetComponent<SpriteRenderer>();
        Assert.False(sprite.enabled);
        After("turn 90, e", "time 1", "canvases  |");
        Assert.True(sprite.enabled);
        // Opened in a pause, the book leaves time stopped.
        After("escape, turn 180, e, turn 180, e", "time 0", "canvases PauseCanvas |");
    }

    [Fact]
    public void FinalFrameShowsItsLinesInTurnAndOpensWithTheBook()
    {
        After("click Play, turn -90, e, e", "frame \"Sans livre 2\"");
        After("e", "frame \"Sans livre 1\"");
        After("turn 90, e, turn -90, e, e", "frame \"Avec livre 2\" turn 0");
        After("e, e", "frame \"Avec livre 3\" turn -90");
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void DeathRespawnsAtTheLastCheckpointAfterThreeScaledSeconds()
    {
        // Walking back into the checkpoint's trigger at z -5 sets the point that the later respawn
        // check expects.
        After("click Play, move 0 -1 1, move 0 1 0.5");
        var enemy = Engine.Active<AIMovement2>()[0].transform;
        // Moving the enemy off z 9 lets the last assertion show that the death returned it.
        enemy.position = Vector3.zero;
        // The pause's 4 seconds add nothing, as deltaTime is scaled to 0, so the canvas stays
        // until 2.75 plus 0.25 make three scaled seconds.
        After("die, escape, wait 4, escape, wait 2.75", "DeathCanvas");
        After("wait 0.25", "player (0.00, 0.00, -5.00)", "canvases  |");
        Assert.Equal(9, enemy.position.z);
    }

    [Fact]
    public void ForwardInputMovesAlongTheHeadingLeavingFlatFootprints()
    {
        // One each half second, the last face down at the player.
        After("click Play, turn 90, move 0 1 1, wait 0.5", "player (5.00, 0.00, ", "footprints 3");
        var footprint = Engine.objects.FindLast(o => o.name == "TracePas(Clone)").transform;
        // The y of 0.01 comes from the spawner's offset.
        Assert.Equal("(5.00, 0.01", footprint.position.ToString()[..11]);
        Assert.Equal(-1, footprint.forward.y, 3);
        Assert.Equal(1, (footprint.rotation * Vector3.up).x, 3);
    }

    [Fact]
    public void AmbientSoundPlaysEachIntervalAndWarnsWhenEmpty()
    {
        // No sound plays in the first 59 seconds; the sixtieth brings the first.
        After("click Play, wait 59", "sounds 0");
        After("wait 1", "sounds 1");
        Engine.Active<bruit_ambiant>()[0].sounds.Clear();
        After("wait 60");
        Assert.Contains("La liste de sons est vide !", log.ToString());
    }
}
