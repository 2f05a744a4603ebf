using System.Collections.Generic;

using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;
using EnsoulSharp.SDK.Rendering.Caches;

/// <summary>
/// The plug-in's start: the host calls Main when it loads the assembly.
/// </summary>
public static class Program
{
    // One tracker for each enemy hero, made on game load.
    public static readonly Dictionary<GameObject, TeleportTracker> Trackers = new Dictionary<GameObject, TeleportTracker>();

    public static void Main(string[] args)
    {
        Game.OnLoad += OnGameLoad;
    }

    private static void OnGameLoad()
    {
        var rootMenu = new Menu("Program", "Program");
        new AttackRangeDrawer(rootMenu);
        rootMenu.Attach();

        // The player's own teleport has a single bar on screen.
        var indicator = new TeleportIndicator();
        foreach (var enemy in GameObjects.EnemyHeroes)
        {
            Trackers[enemy] = new TeleportTracker();
        }

        Game.OnTeleport += (sender, args) =>
        {
            if (sender.IsMe)
            {
                indicator.OnTeleport(args);
            }
            else if (Trackers.TryGetValue(sender, out var tracker))
            {
                tracker.OnTeleport(sender.Position, args);
            }
        };

        var lineCache = new LineCache();
        var spriteCache = new SpriteCache();
        var fontCache = new FontCache();
        EventHub.AddDrawHandler(args =>
        {
            if (indicator.UpdateBar(true))
            {
                indicator.DrawLine(lineCache);
                indicator.DrawLabel(spriteCache, fontCache);
            }
        });
    }
}
