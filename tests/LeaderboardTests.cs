// Job 17: the leaderboard, against the Scoreboard stand-in on this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class LeaderboardTests
{
    /// <summary>
    /// Port 0 lets the system pick a free loopback port, which is read and released for the server
    /// to bind.
    /// </summary>
    private static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>
    /// The run must end in gameover within 30 seconds; one more second passes before the screen is
    /// read.
    /// </summary>
    private static Play GameOver(Play p)
    {
        p.StartRun();
        p.Until(() => MasterManager.mode != "run", 30);
        Assert.Equal("gameover", MasterManager.mode);
        p.Do("wait 1");
        return p;
    }

    [Fact]
    public void ANamedPlayerSendsTheBestScoreAndSeesTheRankedTopScores()
    {
        int port = FreePort();
        Scoreboard.Server server = new Scoreboard.Server(port);
        server.Start();
        // Points the game at the local server; the finally block clears the variable again.
        Environment.SetEnvironmentVariable("WWW_HOST", "http://127.0.0.1:" + port);
        try
        {
            HttpClient client = new HttpClient();
            // Seeds a top score of 5000 and a bottom one of 1, so a best score between them ranks
            // second; the screen shows the names without their _idNum_ part.
            foreach (var (name, score) in new[] { ("Bob_idNum_7", "5000"), ("Cy_idNum_8", "1") })
            {
                client.PostAsync("http://127.0.0.1:" + port + "/api/createScore", new FormUrlEncodedContent(new Dictionary<string, string> { { "username", name }, { "score", score } })).Result.EnsureSuccessStatusCode();
            }
            Play p = GameOver(new Play(1));
            int best = Progress.bestScore;
            p.Do("click gsLeaderboardBtn", "wait 0.1");
            Assert.Equal("inputID", MasterManager.mode);
            Assert.Contains("Enter your name", p.Screen);
            // Submit is offered only once a name has been typed.
            Assert.DoesNotContain("[Submit]", p.Screen);
            p.Do("type Ann", "wait 0.1");
            Assert.Contains("<Ann>", p.Screen);
            p.Do("click Submit");
            p.Until(() => MasterManager.mode == "showLeaderboard", 3);
            p.Do("wait 0.1");
            Assert.Contains("High Scores\n1. Bob / 2. Ann / 3. Cy / \n5000 / " + best + " / 1 / ", p.Screen);
            Assert.Equal("2. Ann (You)", MasterManager.lbPlayerName);
            p.Do("press Space", "wait 0.1");
            Assert.Equal("gameover", MasterManager.mode);

            p.Do("click Play Again");
            p.Until(() => MasterManager.mode == "gameover", 40);
            p.Do("wait 1", "click gsLeaderboardBtn");
            p.Until(() => MasterManager.mode == "showLeaderboard", 3);
            // A second submission adds a new row rather than replacing Ann's, giving four names
            // with two Ann rows.
            Assert.Equal(4, MasterManager.lbNames.Count);
            Assert.Equal(2, MasterManager.lbNames.Count(n => n.EndsWith(". Ann")));

            server.Stop();
            p.Do("press Space", "wait 0.1", "click gsLeaderboardBtn", "wait 0.1");
            // With the server down, the game stays in loadLeaderboard and shows the error text
            // instead of scores.
            Assert.Equal("loadLeaderboard", MasterManager.mode);
            Assert.Contains("Unable to access leaderboard. / Please try again later.", p.Screen);
        }
        finally
        {
            server.Stop();
            Environment.SetEnvironmentVariable("WWW_HOST", null);
        }
    }
}
