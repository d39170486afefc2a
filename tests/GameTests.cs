/*
 * These xUnit tests drive Program.Run with text commands and check the returned screen line
 * together with the sounds written to the console. The constructor resets isPlay and timeScale and
 * reloads the scene, because Program and the scripts keep static state. Tests that rely on hak,
 * overCounter or the stored high score set those values themselves.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    menuScript menu => Program.menu;

    public GameTests()
    {
        SpawnerScript.isPlay = false;
        Time.timeScale = 1;
        Program.Load();
    }

    // The sounds the lines made, then the last screen.
    string Play(params string[] lines)
    {
        var sounds = new StringWriter();
        // Redirecting the console captures the sound lines, while Aggregate keeps only the screen
        // returned by the last command.
        Console.SetOut(sounds);
        var screen = lines.Aggregate("", (_, line) => Program.Run(line));
        // The sounds come first, which is why patterns begin with ^sound:.
        return sounds + screen;
    }

    [Fact]
    public void MenuTurnsUntilHowTo()
    {
        Assert.Contains("angle -100", Play("frames 60"));
        Assert.Equal(-100, menu.howTo.transform.eulerAngles.z, 2);
        Assert.StartsWith("on: menuPanel background barmah mute |", Play("HowTo"));
    }

    [Fact]
    public void MuteSilencesUntilPressedAgain()
    {
        Assert.StartsWith("on:", Play("Mute", "StartGame"));
        Assert.StartsWith("sound: pauseClip", Play("Mute", "PauseGame"));
        Assert.Same(menu.muteOn, menu.mute.GetComponent<Image>().sprite);
    }

    [Fact]
    public void StartGameShowsAFreshGame()
    {
        ElementScript.hak = 2;
        // Starting from hak at 2, the three full hearts expected after StartGame test that the
        // lives are refilled.
        Assert.Matches(@"^sound: playClip\s+on: gamePanel background howTo mute _pauseBtn \| score 0 .*full full full \| gameSprite .*camera camera", Play("frames 1", "StartGame"));
        Assert.StartsWith("on: gamePanel joy", Play("frames 1"));
    }

    [Fact]
    public void PauseHoldsTheGameUntilContinue()
    {
        Play("StartGame", "frames 1");
        // The expected 4.98 and 4.95 match one and then two frames of 0.025 (1.5 per second times
        // 1/60 s), so the nine paused frames must move nothing.
        Assert.Matches(@"^sound: pauseClip\s+on: gamePanel pausePanel pauseFilter .*pauseSprite .*4.98", Play("PauseGame", "frames 9"));
        Assert.Equal(0.6f, menu.GetComponent<SpriteRenderer>().color.a);
        Assert.Matches(@"^sound: contClip\s+on: gamePanel joy .*gameSprite .*4.95", Play("toContinue", "frames 1"));
    }

    [Fact]
    public void RestartCyclesTheCounter()
    {
        menuScript.overCounter = 0;
        Play("StartGame");
        foreach (var counter in new[] { 1, 2, 0 })
        {
            // At 0.025 per frame, each miss from y 5 takes about 400 frames, so 1210 frames lose
            // all three lives before the restart.
            Assert.Matches(@"resClip\s+on: gamePanel .*full full full", Play("frames 1210", "RestartGame"));
            Assert.Equal(counter, menuScript.overCounter);
        }
    }

    [Fact]
    public void MissesEmptyTheHeartsAndEndTheGame()
    {
        PlayerPrefs.SetInt("HighScore", 5);
        Assert.Contains("full full empty", Play("StartGame", "frames 410"));
        Assert.Contains("full empty empty", Play("frames 400"));
        Assert.Matches(@"^sound: overClip\s+on: overPanel background .*high 5 now 0 \| hearts empty empty empty \| overSprite .*gameover .*5.00", Play("frames 400"));
        // After the game is over, further frames leave the element parked at 5.00.
        Assert.Matches("^on: .*5.00$", Play("frames 9"));
    }

    [Fact]
    public void TapsScoreAndANewHighScoreShowsTheBadge()
    {
        PlayerPrefs.SetInt("HighScore", 1);
        Assert.Contains("score 1 ", Play("StartGame", "tap 0 5"));
        // An expected score of 2 means that the taps made while paused and after game over add
        // nothing.
        Assert.Matches("on: overPanel bestScore .*score 2 high 2 now 2 ", Play("PauseGame", "tap 0 5", "toContinue", "tap 0 5", "frames 1210", "tap 0 5"));
    }

    [Fact]
    public void TapPlacesTheJoystick()
    {
        // This tap misses the element but still moves the joystick to the tap point.
        Assert.Contains("joy 2 -3", Play("StartGame", "tap 2 -3"));
    }
}
