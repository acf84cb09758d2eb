using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the scripts share static state, and xunit runs its tests one at a time.
public class GameTests
{
    static GameTests() => Program.Build();

    public GameTests()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Title");
        Engine.Frame(0.02f);
    }

    static GameObject[] All<T>() where T : Component => Engine.objects.Where(o => o.GetComponent<T>() != null).ToArray();
    static void NoMoreEnemies() => MonoBehaviour.Destroy(Engine.objects.Single(o => o.name == "spawner"));
    static int Until(Func<bool> done)
    {
        var steps = 0;
        for (; steps < 200 && !done(); steps++) Program.Run("wait 0.1");
        Assert.True(done());
        return steps;
    }

    [Fact]
    public void TitleShowsItsImage() => Assert.EndsWith("| title", Program.Screen());

    [Fact]
    public void GotoplayStartsARoundWithAllReset()
    {
        (staticScript.score, staticScript.thetime, staticScript.lose, staticScript.amount) = (3, 5, true, 4);
        Program.Run("gotoplay");
        Assert.Equal("Playground | 0", Program.Screen());
        Assert.Equal((0, 1f, false, 0), (staticScript.score, staticScript.thetime, staticScript.lose, staticScript.amount));
    }

    [Fact]
    public void ArrowKeysSendHeroesOfTheirTraitAfterTheCooldownAndFiveAtMostUntilTheWall()
    {
        Program.Run("gotoplay");
        NoMoreEnemies();
        Program.Run("right");
        foreach (var key in new[] { "right", "down", "left", "up", "right", "right" })
        {
            Program.Run("wait 2");
            Program.Run(key);
            Program.Run("up");
        }
        Assert.Equal(new[] { "sword", "staff", "bow", "shield", "sword" }, All<heromove>().Select(o => o.tag));
        Program.Run("wait 16");
        Assert.Empty(All<heromove>());
        Assert.Equal(0, staticScript.amount);
    }

    [Fact]
    public void EnemiesComeWithATraitTagEachFasterThanTheLast()
    {
        Program.Run("gotoplay");
        Assert.InRange(Until(() => All<enemymove>().Any(e => e.tag != null)), 10, 41);
        Until(() => All<enemymove>().Count(e => e.tag != null) == 2);
        var enemies = All<enemymove>();
        Assert.All(enemies, e => Assert.Contains(e.tag, staticScript.all_trait));
        Assert.True(enemies[1].GetComponent<Rigidbody2D>().velocity.x < enemies[0].GetComponent<Rigidbody2D>().velocity.x);
    }

    [Theory, InlineData(true), InlineData(false)]
    public void AWinRemovesTheEnemyAndScoresATieRemovesTheHeroAndSpeedsUp(bool win)
    {
        Program.Run("gotoplay");
        Until(() => All<enemymove>().Any(e => e.tag != null));
        NoMoreEnemies();
        Program.Run("wait 1");
        var enemy = All<enemymove>().Single();
        MonoBehaviour.Instantiate(enemy);
        var trait = Array.IndexOf(staticScript.all_trait, enemy.tag);
        var thetime = staticScript.thetime;
        Program.Run(new[] { "right", "down", "left", "up" }[win ? (trait + 3) % 4 : trait]);
        Until(() => staticScript.amount == 0);
        Assert.Empty(All<heromove>());
        Assert.Equal(win, !Engine.objects.Contains(enemy));
        Assert.Equal(win ? 1 : 0, staticScript.score);
        Assert.Equal(thetime + (win ? 0 : 0.1f), staticScript.thetime, 0.001f);
    }

    [Fact]
    public void EachTraitBeatsOnlyTheNextOneInTheCycle()
    {
        var traits = staticScript.all_trait;
        for (int h = 0; h < 4; h++)
            for (int e = 0; e < 4; e++)
            {
                var enemy = new GameObject("enemy") { tag = traits[e] }.AddComponent<Collider2D>();
                new GameObject("hero") { tag = traits[h] }.AddComponent<heromove>().gameObject.SendMessage("OnTriggerEnter2D", enemy);
                Assert.Equal(e == (h + 1) % 4, enemy.gameObject.destroyed);
            }
    }

    [Fact]
    public void EscapeAndPausedFreezePlayAndShowThePanelAndUndoIt()
    {
        Program.Run("gotoplay");
        NoMoreEnemies();
        Program.Run("wait 2");
        Program.Run("right");
        Program.Run("wait 1");
        var hero = All<heromove>().Single().transform;
        foreach (var press in new[] { "escape", "paused" })
        {
            Program.Run(press);
            var x = hero.position.x;
            Program.Run("wait 1");
            Assert.Equal(x, hero.position.x);
            Assert.Contains("| paused |", Program.Screen());
            Program.Run(press);
            Program.Run("wait 1");
            Assert.True(hero.position.x > x);
            Assert.DoesNotContain("paused", Program.Screen());
        }
    }

    [Fact]
    public void AnEnemyPastTheHeroLineBringsTheScoreScreenAndOnlyAHigherScoreReplacesTheHighScore()
    {
        PlayerPrefs.SetInt("highscore", 2);
        Program.Run("gotoplay");
        Program.Run("wait 10");
        Assert.Equal("Score | 0 | 2", Program.Screen());
        staticScript.score = 3;
        Program.Run("gototitle");
        Assert.Equal("Title | 3 | 3 | title", Program.Screen());
    }

    [Fact]
    public void TheStartPrintsTheScreenAfterEachCommandUntilQuit()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("nothing\nquit\nright\n"));
        Program.Main();
        var lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(Enumerable.Repeat(lines[0], 3), lines);
        Assert.StartsWith("Title |", lines[0]);
    }
}
