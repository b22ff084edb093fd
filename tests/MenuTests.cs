// Jobs 1, 11 to 16 and 20: the menu and its screens.
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartFadesInToTheMenuWithItsMusic()
    {
        Play p = new Play();
        // Right after start, the fade rectangle covers the screen; 1.5 seconds later the menu is
        // up.
        Assert.Contains("imgStyleTransRect", p.Screen);
        p.Do("wait 1.5");
        Assert.Equal("mainMenu", MasterManager.mode);
        // By then only the menu music has been reported.
        Assert.Equal(new[] { "sound: nfos" }, p.Reports);
        foreach (string button in new[] { "[Play]", "[Stats]", "[Schedule]", "[Fight Songs]", "[Credits]", "[Shadows: On]", "[THON]", "[Quit]", "[imgStyleFacebookBtn]", "[imgStyleTwitterBtn]" })
        {
            Assert.Contains(button, p.Screen);
        }
    }

    [Fact]
    public void StatsShowTheSavedFiguresAndAnyKeyGoesBack()
    {
        // A fresh temporary file per test holds the saved figures, read at start under these keys.
        string prefs = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".json");
        File.WriteAllText(prefs, "{\"bestScore\":120,\"pointsAccumulated\":300,\"highestRound\":4,\"totalYardsRun\":250,\"gamesPlayed\":7}");
        Play p = new Play(prefsFile: prefs);
        p.Do("wait 1.5", "click Stats", "wait 1");
        Assert.Contains("Best Score /  / Points Accumulated /  / Highest Round /  / Yards Run /  / Games Played", p.Screen);
        Assert.Contains("120 /  / 300 /  / 4 /  / 250 /  / 7", p.Screen);
        // Any key leaves the stats; 1.1 seconds covers the fade back to the menu.
        p.Do("press B", "wait 1.1");
        Assert.Equal("mainMenu", MasterManager.mode);
        // The stats text is gone once the menu is back.
        Assert.DoesNotContain("Games Played", p.Screen);
    }

    [Fact]
    public void ScheduleAndCreditsShowAndAClickGoesBack()
    {
        Play p = new Play();
        p.Do("wait 1.5", "click Schedule", "wait 1");
        Assert.Contains("Penn State Blue Band / 2013 Performance Schedule", p.Screen);
        // A click leaves the schedule, so clicking Play here returns to the menu rather than
        // starting a game, and Credits can be clicked there.
        p.Do("click Play", "wait 1.1", "click Credits", "wait 1");
        Assert.Equal("creditsIn", MasterManager.mode);
        Assert.Contains("Created FOR THE GLORY", p.Screen);
        // Credits stay in their creditsIn mode until a key leaves them.
        p.Do("press Space", "wait 1.1");
        Assert.Equal("mainMenu", MasterManager.mode);
    }

    [Fact]
    public void FightSongsTurnThreePagesWithTheirSongsThenBackToTheMenuMusic()
    {
        Play p = new Play();
        p.Do("wait 1.5", "click Fight Songs", "wait 1");
        // Each page starts its own song; leaving the last page restores the menu music.
        Assert.StartsWith("THE NITTANY LION", Line(p, "NITTANY"));
        Assert.Equal("sound: nittanyLion", p.Reports[^1]);
        p.Do("press Space");
        Assert.Contains("FIGHT ON STATE", p.Screen);
        Assert.Equal("sound: nfos", p.Reports[^1]);
        p.Do("press Space");
        Assert.Contains("PENN STATE ALMA MATER", p.Screen);
        Assert.Equal("sound: almaMater", p.Reports[^1]);
        p.Do("press Space", "wait 1.1");
        Assert.Equal("mainMenu", MasterManager.mode);
        Assert.Equal("sound: nfos", p.Reports[^1]);
    }

    private static string Line(Play p, string part)
    {
        // Gives the first screen line containing the text, or null when none does.
        return System.Array.Find(p.Screen.Split('\n'), l => l.Contains(part));
    }

    [Fact]
    public void ShadowsButtonTogglesSavesAndAppliesAtTheNextStart()
    {
        Play p = new Play();
        Light light = Play.Find<Light>();
        p.Do("wait 1.5", "click Shadows: On", "wait 0.1");
        Assert.Contains("[Shadows: Off]", p.Screen);
        Assert.Equal(LightShadows.None, light.shadows);
        // A second Play reading the first one's prefs file sees the saved setting at start.
        Play again = new Play(prefsFile: p.prefs);
        again.Do("wait 1.5");
        Assert.Contains("[Shadows: Off]", again.Screen);
        Assert.Equal(LightShadows.None, Play.Find<Light>().shadows);
        again.Do("click Shadows: Off", "wait 0.1");
        Assert.Equal(LightShadows.Hard, Play.Find<Light>().shadows);
    }

    [Fact]
    public void AndroidStartsWithShadowsOff()
    {
        // On Android, shadows start off without any saved setting.
        Play p = new Play(platform: RuntimePlatform.Android);
        p.Do("wait 1.5");
        Assert.Contains("[Shadows: Off]", p.Screen);
        Assert.Equal(LightShadows.None, Play.Find<Light>().shadows);
    }

    [Fact]
    public void LinkButtonsOpenTheirPages()
    {
        Play p = new Play();
        // Without B held, THON opens its donation page like the two social buttons, and the menu
        // stays.
        p.Do("wait 1.5", "click THON", "click imgStyleFacebookBtn", "click imgStyleTwitterBtn");
        Assert.Equal(new[] { "url: http://giving.example/donate/index.aspx?sid=1218&gid=3&pgid=1112", "url: https://www.facebook.example/studiogamepage", "url: https://twitter.example/StudioGame" },
            p.Reports.FindAll(r => r.StartsWith("url")));
        Assert.Equal("mainMenu", MasterManager.mode);
    }

    [Fact]
    public void QuitButtonAndCancelEndTheProgram()
    {
        Play p = new Play();
        p.Do("wait 1.5", "click Quit");
        Assert.True(Engine.quit);
        // A fresh Play clears the quit flag, so Cancel is tested on its own.
        p = new Play();
        p.Do("wait 1.5");
        Assert.False(Engine.quit);
        p.Do("press Cancel");
        Assert.True(Engine.quit);
    }
}
