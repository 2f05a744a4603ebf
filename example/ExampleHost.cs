/*
 * Fills the SDK's world lists with a player, an ally, an enemy, two turrets and the enemy spawn,
 * then starts the plug-in and draws one frame. It then starts the player's 8000 ms recall and
 * draws again. The lists must be full before RaiseLoad, which builds one tracker per enemy hero.
 */
using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.Teleport;

using SharpDX;

/// <summary>
/// Starts the plug-in the way the host does, on a small map, and plays two frames around a recall.
/// </summary>
internal static class ExampleHost
{
    private static void Main()
    {
        var player = new GameObject { IsMe = true, Position = new Vector3(1000, 1000, 0), AttackRange = 550, BoundingRadius = 65 };
        GameObjects.Player = player;
        GameObjects.AllyHeroes.Add(player);
        GameObjects.AllyHeroes.Add(new GameObject { Position = new Vector3(1300, 1000, 0), AttackRange = 175, BoundingRadius = 65 });
        GameObjects.EnemyHeroes.Add(new GameObject { IsEnemy = true, Position = new Vector3(1800, 1400, 0), AttackRange = 500, BoundingRadius = 65 });
        GameObjects.EnemyTurrets.Add(new GameObject { IsEnemy = true, Position = new Vector3(2000, 2000, 0) });
        GameObjects.AllyTurrets.Add(new GameObject { Position = new Vector3(3500, 1000, 0) });
        GameObjects.SpawnPoints.Add(new GameObject { IsEnemy = true, Position = new Vector3(14000, 14000, 0) });

        Program.Main(new string[0]);
        Game.RaiseLoad();
        Game.RaiseDraw();

        Game.RaiseTeleport(player, new TeleportEventArgs { Status = TeleportStatus.Start, Duration = 8000 });
        // The second frame comes 4000 ms into the recall.
        Variables.TickCount += 4000;
        Game.RaiseDraw();
    }
}
