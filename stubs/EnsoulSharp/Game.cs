// Stand-in for the game client (the host program that loads the plug-in): the world's units, the
// screen, and the events the host raises. It draws nothing and simulates no game; a host, or a test,
// sets the world and raises the events by hand.
using System;

using EnsoulSharp.SDK.Teleport;

using SharpDX;

namespace EnsoulSharp
{
    public static class Hacks
    {
        public static bool DisableDrawings { get; set; }
    }

    /// <summary>A unit of the world: a hero, a turret or a spawn point.</summary>
    public class GameObject
    {
        public bool IsValid { get; set; } = true;
        public bool IsDead { get; set; }
        public bool IsMe { get; set; }
        public bool IsEnemy { get; set; }
        public Vector3 Position { get; set; }
        public float AttackRange { get; set; }
        public float BoundingRadius { get; set; }
    }

    public static class Game
    {
        public static int ScreenWidth { get; set; } = 1920;
        public static int ScreenHeight { get; set; } = 1080;

        public static event Action OnLoad;
        public static event Action<EventArgs> OnDraw;
        public static event Action<GameObject, TeleportEventArgs> OnTeleport;

        public static void RaiseLoad() => OnLoad?.Invoke();
        public static void RaiseDraw() => OnDraw?.Invoke(EventArgs.Empty);
        public static void RaiseTeleport(GameObject sender, TeleportEventArgs args) => OnTeleport?.Invoke(sender, args);
    }
}
