/*
 * Drives the player as a user would. Each test writes the sound and best-score preferences, calls
 * Player.Start to load a fresh menu and, for game tests, fixes Random's seed just before clicking
 * Play, so the deal is the one the Seed comment describes. Commands go through Player.Command. The
 * checks read objects by name, their sprites and texts, the stored preferences and the console
 * lines captured in output. Where a test needs a slot out of play, it disables that slot's Image
 * directly, as a pick does.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the player's scenes as a user does, through its typed commands, and reads what the screen shows.
/// </summary>
public class GameTests
{
    // This deal's first pile card makes 11 with a card of every row band, its last two pile cards differ
    // and two of its bottom cards make 12.
    private const int Seed = 1551;
    private readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // xUnit makes a new instance for each test, so each test reads only its own console lines,
        // such as "sound: place" or "open: ...".
        Console.SetOut(output);
    }

    /// <summary>
    /// Find looks only at active objects, so these helpers throw on an inactive or absent name.
    /// </summary>
    private static Image ImageOf(string name) => GameObject.Find(name).GetComponent<Image>();
    private static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    private static string SceneName() => SceneManager.GetActiveScene().name;
    /// <summary>
    /// A card's value is its sprite name without the suit letter: 12H gives 12, 1C gives 1.
    /// </summary>
    private static int Value(string name) => int.Parse(ImageOf(name).sprite.name[..^1]);

    private static void Menu(int sound = 1, int highScore = 0)
    {
        // Written before Start so the menu reads them while loading; the file outlives each test,
        // so both keys are always set here.
        PlayerPrefs.SetInt("dravotor_sound", sound);
        PlayerPrefs.SetInt("dravotor_highscore", highScore);
        Player.Start();
    }

    private static void Game(int sound = 1, int highScore = 0)
    {
        Menu(sound, highScore);
        // Seeded after the menu load and before the Play click, so whatever the Game load draws
        // comes from Seed.
        UnityEngine.Random.InitState(Seed);
        Player.Command("click ImgPlay");
    }

    /// <summary>
    /// Picks the pile card with the last shown slot of [from, to] that makes 11 with it, after hiding the
    /// slots after that one, as cleared, so that it is free; the top row is left shown. Returns the slot.
    /// </summary>
    private static string PickWithPile(int from = 0, int to = 28)
    {
        // Last throws when no shown slot in the range makes 11 with the pile, so each range used
        // must hold such a card for this deal.
        int index = Enumerable.Range(from, to - from + 1)
            .Last(i => ImageOf(Player.slotNames[i]).enabled && Value(Player.slotNames[i]) + Value("ImgDonne") == 11);
        // For index 25 this hides 26 to 28; for index 1 it hides 3 to 28, as Math.Max keeps slots
        // 0 to 2 shown, and the win test shows that clearing them wins.
        foreach (string slot in Player.slotNames.Skip(Math.Max(index, 2) + 1))
        {
            ImageOf(slot).enabled = false;
        }
        // The pile is clicked first and the board card second, completing the pair.
        Player.Command("click ImgDonne");
        Player.Command("click " + Player.slotNames[index]);
        return Player.slotNames[index];
    }

    [Fact]
    public void MenuShowsNameVersionBestScoreAndHoverSprites()
    {
        Menu(highScore: 4200);
        Assert.Equal("Cards", TextOf("TextApplication"));
        Assert.Equal("Version : 1.0", TextOf("TextVersion"));
        Assert.Equal("4200", TextOf("TextHighScore"));
        Assert.Equal((800, 600, false), (Screen.width, Screen.height, Screen.fullScreen));
        Player.Command("enter ImgPlay");
        Assert.Equal("play-hover", ImageOf("ImgPlay").sprite.name);
        Player.Command("exit ImgPlay");
        Assert.Equal("play", ImageOf("ImgPlay").sprite.name);
    }

    [Fact]
    public void PlayDealsTheBoardAndThePile()
    {
        Game();
        Assert.Equal("Game", SceneName());
        Assert.All(Player.slotNames, slot => Assert.True(ImageOf(slot).enabled && ImageOf(slot).sprite != null));
        Assert.NotNull(ImageOf("ImgDonne").sprite);
        Assert.Equal("Left : 23", TextOf("TextLeft"));
    }

    [Fact]
    public void PickOfElevenHidesTheCardsAndScoresTheLowestRow()
    {
        Game();
        // Slots 23 to 28 are the bottom row; a pick there scores 10 and uses one pile card, taking
        // Left from 23 to 22.
        string slot = PickWithPile(23, 28);
        Assert.False(ImageOf(slot).enabled);
        Assert.Contains("sound: place", output.ToString());
        Assert.Equal("10", TextOf("TextHighScore"));
        Assert.Equal("Left : 22", TextOf("TextLeft"));
    }

    [Fact]
    public void PassFillsTheFirstHiddenSlotWithThePileCard()
    {
        Game();
        // These are slots 25 and 27; the pass fills the lower one with the very pile Sprite and
        // leaves 27 hidden.
        ImageOf("ImgCards_2_5").enabled = false;
        ImageOf("ImgCards_4_5").enabled = false;
        Sprite pile = ImageOf("ImgDonne").sprite;
        Player.Command("click BtnPass");
        Assert.True(ImageOf("ImgCards_2_5").enabled);
        Assert.Same(pile, ImageOf("ImgCards_2_5").sprite);
        Assert.False(ImageOf("ImgCards_4_5").enabled);
        Assert.Equal("Left : 22", TextOf("TextLeft"));
    }

    [Fact]
    public void CountdownEndsTheGameThenReturnsToTheMenu()
    {
        Game();
        // After 100 of the bar's 120 seconds, 20 are left: the text reads 00:20, the fill is
        // 20/120 and the warning has sounded.
        Player.Command("wait 100");
        Assert.Equal("00:20", TextOf("ProgressBarText"));
        Assert.Equal(20f / 120, ImageOf("ProgressBarColor").fillAmount);
        Assert.Contains("sound: warning", output.ToString());
        // 120 seconds in all runs the clock out; five more return to the menu.
        Player.Command("wait 20");
        Assert.Equal("GameOver", SceneName());
        Player.Command("wait 5");
        Assert.Equal("Menu", SceneName());
    }

    [Fact]
    public void ClearingTheTopRowWinsAndCountsTheScore()
    {
        Game(highScore: 0);
        foreach (string slot in Player.slotNames.Take(3))
        {
            ImageOf(slot).enabled = false;
        }
        // With the top row hidden, this bottom-row pick wins with 10 points and 120 seconds left;
        // the stored best of 1200 matches 10 × 120.
        PickWithPile(23, 28);
        Assert.Equal("WinGame", SceneName());
        Assert.Equal((10, 120, 1200), (PlayerPrefs.GetInt("dravotor_userscore"), PlayerPrefs.GetInt("dravotor_usertime"), PlayerPrefs.GetInt("dravotor_highscore")));
        // Read mid-count: after 6.05 seconds the texts show half of 1200 and half of the 120
        // seconds.
        Player.Command("wait 6.05");
        Assert.Equal("Your score : 600 pts", TextOf("TextScore"));
        Assert.Equal("Time left : 01:00", TextOf("TextUserTime"));
        Player.Command("wait 7");
        Assert.Equal("Menu", SceneName());
        Assert.Equal("1200", TextOf("TextHighScore"));
    }

    [Fact]
    public void QuitAGameSavesItsPointsOrEndsIt()
    {
        Game();
        Player.Command("enter ImgQuit");
        Assert.Equal("quit-hover", ImageOf("ImgQuit").sprite.name);
        // With no points, quitting leads to GameOver.
        Player.Command("click ImgQuit");
        Assert.Equal("GameOver", SceneName());

        // Restarts from a fresh menu, so the same test plays the same deal again.
        Game(highScore: 999999);
        PickWithPile(23, 28);
        // With 10 points, quitting leads to WinGame and stores them.
        Player.Command("click ImgQuit");
        Assert.Equal("WinGame", SceneName());
        Assert.Equal(10, PlayerPrefs.GetInt("dravotor_userscore"));
        // A lower result leaves the stored best score as it is.
        Assert.Equal(999999, PlayerPrefs.GetInt("dravotor_highscore"));
    }

    [Fact]
    public void SoundSettingIsStoredAndMutesTheGame()
    {
        Menu(sound: 0);
        Assert.Equal("sound-off", ImageOf("ImgSound").sprite.name);
        Player.Command("click ImgSound");
        Assert.Equal(("sound-on", 1), (ImageOf("ImgSound").sprite.name, PlayerPrefs.GetInt("dravotor_sound")));
        Player.Command("click ImgSound");
        Assert.Equal(("sound-off", 0), (ImageOf("ImgSound").sprite.name, PlayerPrefs.GetInt("dravotor_sound")));
        // The game is entered with sound stored as 0, and the stub AudioSource writes no line
        // while muted.
        Player.Command("click ImgPlay");
        Player.Command("click ImgDonne");
        Assert.DoesNotContain("sound:", output.ToString());
    }

    [Fact]
    public void ResetClearsTheBestScore()
    {
        Menu(highScore: 50);
        Player.Command("click ImgReset");
        Assert.Equal("0", TextOf("TextHighScore"));
        Assert.Equal(0, PlayerPrefs.GetInt("dravotor_highscore"));
    }

    [Fact]
    public void QuitEndsThePlayerAndTheSiteIsOpened()
    {
        Menu();
        // The stub's OpenURL writes the address instead of opening it.
        Player.Command("click TextSite");
        Assert.Contains("open: www.dravotor.example", output.ToString());
        Player.Command("click ImgQuit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void CoveredCardIsRefusedUntilTheCardsOnItAreCleared()
    {
        Game();
        // The refusal plays the error sound and adds no child; the tests read a selection as one
        // child under the slot.
        Player.Command("click ImgCards_0_0");
        Assert.Contains("sound: error", output.ToString());
        Assert.Equal(0, GameObject.Find("ImgCards_0_0").transform.childCount);
        // One of the two covering cards still shown keeps it covered.
        ImageOf("ImgCards_0_1").enabled = false;
        Player.Command("click ImgCards_0_0");
        Assert.Equal(0, GameObject.Find("ImgCards_0_0").transform.childCount);
        // With both covering slots hidden the card is free, and a click selects it.
        ImageOf("ImgCards_1_1").enabled = false;
        Player.Command("click ImgCards_0_0");
        Assert.Equal(1, GameObject.Find("ImgCards_0_0").transform.childCount);
    }

    [Fact]
    public void SelectedCardUnselectsAndGoingPastElevenClearsTheSelection()
    {
        Game();
        // A bottom-row card is free; a second click on it unselects it.
        Player.Command("click ImgCards_0_5");
        Assert.Equal(1, GameObject.Find("ImgCards_0_5").transform.childCount);
        Player.Command("click ImgCards_0_5");
        Assert.Equal(0, GameObject.Find("ImgCards_0_5").transform.childCount);

        // Two free bottom cards summing 12, past 11, leave neither selected after the second
        // click.
        Assert.Equal(12, Value("ImgCards_2_5") + Value("ImgCards_5_5"));
        Player.Command("click ImgCards_2_5");
        Player.Command("click ImgCards_5_5");
        Assert.Equal(0, GameObject.Find("ImgCards_2_5").transform.childCount);
        Assert.Equal(0, GameObject.Find("ImgCards_5_5").transform.childCount);
    }

    /// <summary>
    /// The ranges are rows 0 to 4 by slot index, widths 3, 6, 5, 4 and 5; the bottom row, 23 to 28
    /// at 10 points, is covered by the test of a pick.
    /// </summary>
    [Theory]
    [InlineData(0, 2, "200")]
    [InlineData(3, 8, "100")]
    [InlineData(9, 13, "75")]
    [InlineData(14, 17, "50")]
    [InlineData(18, 22, "20")]
    public void EachRowBandScoresItsPoints(int from, int to, string points)
    {
        Game();
        // TextHighScore shows the game's running score, built as 0, so after one pick it equals
        // that row's points.
        PickWithPile(from, to);
        Assert.Equal(points, TextOf("TextHighScore"));
    }

    [Fact]
    public void PassStopsAnsweringWhenOnePileCardIsLeft()
    {
        Game();
        // 22 passes take the pile from 23 to 1.
        for (int i = 0; i < 22; i++)
        {
            Player.Command("click BtnPass");
        }
        Assert.Equal("Left : 1", TextOf("TextLeft"));
        Assert.Equal("pass-off", ImageOf("BtnPass").sprite.name);
        // Once the button shows pass-off, one more pass changes nothing.
        Player.Command("click BtnPass");
        Assert.Equal("Left : 1", TextOf("TextLeft"));
    }

    [Fact]
    public void PileShowsTheLastCardAndHidesOnceItIsUsed()
    {
        Game();
        // 21 passes leave 2 pile cards, and the first pick uses one of them.
        for (int i = 0; i < 21; i++)
        {
            Player.Command("click BtnPass");
        }
        PickWithPile();
        Assert.Equal("Left : 1", TextOf("TextLeft"));
        // The pile now shows the last card, and the value shown is the one that counts.
        PickWithPile();
        // Using the last pile card brings the count to 0 and disables the pile image.
        Assert.Equal("Left : 0", TextOf("TextLeft"));
        Assert.False(ImageOf("ImgDonne").enabled);
    }
}
