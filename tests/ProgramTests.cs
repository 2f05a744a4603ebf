/*
 * Drives the plug-in as the host would. The static constructor fills the world and raises load
 * once. Each test then sets Variables.TickCount and raises teleport or draw events. Frame returns
 * the lines the stub renderers print for one draw. The world, menu, clock and load-time handlers
 * are shared by all tests, so the first test puts back the switch and chat flag it changes. The
 * theory feeds its own TeleportIndicator directly.
 */
using System;
using System.IO;
using System.Linq;

using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;
using EnsoulSharp.SDK.Teleport;

using SharpDX;

using Xunit;

/// <summary>
/// The plug-in's jobs, through Program.Main as the host calls it. The host's state is static, so the
/// plug-in starts once, in one class.
/// </summary>
public class ProgramTests
{
    /// <summary>
    /// Player keeps the default zero position, so every distance here is measured from the origin.
    /// </summary>
    private static readonly GameObject Player = new GameObject { IsMe = true, AttackRange = 550, BoundingRadius = 65 };
    private static readonly GameObject Enemy = new GameObject { IsEnemy = true, Position = new Vector3(1000, 0, 0), AttackRange = 500, BoundingRadius = 60 };
    private static readonly Vector3 EnemySpawn = new Vector3(14000, 14000, 0);

    /// <summary>
    /// Program.Main only subscribes to OnLoad, so it must come before RaiseLoad.
    /// </summary>
    static ProgramTests()
    {
        GameObjects.Player = Player;
        GameObjects.AllyHeroes.Add(Player);
        GameObjects.AllyHeroes.Add(new GameObject { Position = new Vector3(0, 1000, 0), AttackRange = 175, BoundingRadius = 65 });
        GameObjects.EnemyHeroes.Add(Enemy);
        GameObjects.EnemyTurrets.Add(new GameObject { IsEnemy = true, Position = new Vector3(1200, 0, 0) });
        GameObjects.EnemyTurrets.Add(new GameObject { IsEnemy = true, Position = new Vector3(0, -1600, 0) });
        GameObjects.AllyTurrets.Add(new GameObject { Position = new Vector3(0, 1400, 0) });
        // Only the second spawn point is an enemy's, and UiState.EnemySpawnPosition takes the
        // first enemy one.
        GameObjects.SpawnPoints.Add(new GameObject { Position = new Vector3(-14000, 0, 0) });
        GameObjects.SpawnPoints.Add(new GameObject { IsEnemy = true, Position = EnemySpawn });

        Program.Main(new string[0]);
        Game.RaiseLoad();
    }

    /// <summary>
    /// Each call swaps in a fresh writer, so only this draw's lines come back. RemoveEmptyEntries
    /// drops the empty piece after the last newline.
    /// </summary>
    private static string[] Frame()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Game.RaiseDraw();
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void FrameDrawsNearTurretAndHeroRangesAsTheMenuAndChatAllow()
    {
        // The enemy turret 1600 away is expected to be left out, while those at 1200 and 1400 are
        // drawn.
        string[] turrets =
        {
            "circle at X:1200 Y:0 Z:0, radius 900, A:255 R:255 G:0 B:0, width 2",
            "circle at X:0 Y:1400 Z:0, radius 900, A:255 R:0 G:149 B:255, width 2",
        };
        // 625 equals the enemy's 500 range plus its 60 and the player's 65 bounding radii. The
        // ally's 240 is 175 plus its own 65.
        string[] heroes =
        {
            "circle at X:1000 Y:0 Z:0, radius 625, A:255 R:255 G:0 B:0, width 2",
            "circle at X:0 Y:1000 Z:0, radius 240, A:255 R:0 G:149 B:255, width 2",
        };
        Assert.Equal(turrets.Concat(heroes), Frame());

        // Single needs exactly one attached root menu. Each indexer throws KeyNotFoundException on
        // a name that does not match.
        var turretsEnabled = MenuGUI.RootMenus.Single()["ShowAttackRange"].GetValue<Menu>()["Turret"].GetValue<Menu>()["Enabled"].GetValue<MenuBool>();
        turretsEnabled.Enabled = false;
        Assert.Equal(heroes, Frame());
        turretsEnabled.Enabled = true;

        MenuGUI.IsChatOpen = true;
        Assert.Empty(Frame());
        MenuGUI.IsChatOpen = false;
    }

    [Fact]
    public void PlayersRecallFillsTheBarUntilAborted()
    {
        Variables.TickCount = 10000;
        Game.RaiseTeleport(Player, new TeleportEventArgs { Status = TeleportStatus.Start, Duration = 8000 });
        // 2000 of 8000 ms gives 25%. The label's Y is BarStart's 820 plus LabelOffset's -30.
        Variables.TickCount = 12000;
        Assert.Contains("text \"25%\" at X:840.5 Y:790, A:255 R:255 G:255 B:255", Frame());

        Game.RaiseTeleport(Player, new TeleportEventArgs { Status = TeleportStatus.Abort, Duration = 8000 });
        Assert.All(Frame(), line => Assert.StartsWith("circle", line));
    }

    [Fact]
    public void EnemyRecallPutsItsTrackerAtTheEnemySpawnUntilAborted()
    {
        Variables.TickCount = 20000;
        // Duration stays 0. Program's teleport handler routes any sender other than the player to
        // its entry in Program.Trackers.
        Game.RaiseTeleport(Enemy, new TeleportEventArgs { Status = TeleportStatus.Start });

        var tracker = Program.Trackers[Enemy];
        Assert.Equal(EnemySpawn, tracker.GetLastPosition());
        Assert.Equal(Enemy.Position, tracker.GetStartPosition());
        Assert.Equal(Enemy.Position, tracker.GetEndPosition());
        Assert.Equal(20000, tracker.GetTickStamp());
        Assert.True(tracker.GetIsActive());

        Game.RaiseTeleport(Enemy, new TeleportEventArgs { Status = TeleportStatus.Abort });
        Assert.False(tracker.GetIsActive());
    }

    [Theory]
    [InlineData(TeleportStatus.Finish)]
    [InlineData(TeleportStatus.Abort)]
    public void IndicatorReadoutsFollowTheStatusUntilTheDelayPasses(TeleportStatus end)
    {
        var indicator = new TeleportIndicator();
        Variables.TickCount = 30000;
        indicator.OnTeleport(new TeleportEventArgs { Status = TeleportStatus.Start, Duration = 8000 });
        Variables.TickCount = 33000;
        Assert.Equal(3000f, indicator.GetElapsedTime());
        Assert.Equal(Color.Beige, indicator.GetColor(true));
        Assert.Equal(Color.White, indicator.GetColor(false));

        indicator.SetDelay(2000);
        indicator.OnTeleport(new TeleportEventArgs { Status = end, Duration = 8000 });
        // Elapsed time is expected to hold at 3000 ms from the end status, so the bar reads 3000 /
        // 8000 = 37.5%.
        Variables.TickCount = 34000;
        Assert.True(indicator.UpdateBar(true));
        Assert.Equal(37.5f, indicator.GetBarPercent());
        Variables.TickCount = 35000;
        Assert.Equal(3000f, indicator.GetElapsedTime());
        Assert.Equal(end == TeleportStatus.Finish ? Color.Red : Color.GreenYellow, indicator.GetColor(true));
        Assert.Equal(end == TeleportStatus.Finish ? Color.Yellow : Color.White, indicator.GetColor(false));

        // One millisecond past the 2000 ms delay counted from 33000, the readout drops to zero.
        Variables.TickCount = 35001;
        Assert.Equal(0f, indicator.GetElapsedTime());
    }
}
