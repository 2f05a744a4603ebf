// Stand-in for the scripting SDK's world lists, clock, unit extensions and teleport types, which no
// registry serves. The host, or a test, fills the lists and sets the clock.
using System;
using System.Collections.Generic;

using SharpDX;

namespace EnsoulSharp.SDK
{
    public static class GameObjects
    {
        public static GameObject Player { get; set; }
        public static List<GameObject> EnemyHeroes { get; } = new List<GameObject>();
        public static List<GameObject> AllyHeroes { get; } = new List<GameObject>();
        public static List<GameObject> EnemyTurrets { get; } = new List<GameObject>();
        public static List<GameObject> AllyTurrets { get; } = new List<GameObject>();
        public static List<GameObject> SpawnPoints { get; } = new List<GameObject>();
    }

    public static class Variables
    {
        /// <summary>The game clock in milliseconds.</summary>
        public static int TickCount { get; set; }
    }

    public static class Extensions
    {
        public static bool IsValid(this GameObject unit) => unit != null && unit.IsValid;

        public static float Distance(this GameObject unit, GameObject other) => Vector3.Distance(unit.Position, other.Position);

        /// <summary>Valid, alive, an enemy of the player unless checkTeam is false, and within range of the player.</summary>
        public static bool IsValidTarget(this GameObject unit, float range, bool checkTeam = true) =>
            unit.IsValid() && !unit.IsDead && (!checkTeam || unit.IsEnemy) && unit.Distance(GameObjects.Player) <= range;

        /// <summary>Own attack range and bounding radius, plus the target's bounding radius when one is given.</summary>
        public static float GetRealAutoAttackRange(this GameObject unit, GameObject target = null) =>
            unit.AttackRange + unit.BoundingRadius + (target?.BoundingRadius ?? 0);

        public static Color ToSharpDxColor(this System.Drawing.Color color) => new Color(color.R, color.G, color.B, color.A);
    }
}

namespace EnsoulSharp.SDK.Teleport
{
    public enum TeleportStatus
    {
        Unknown,
        Start,
        Abort,
        Finish
    }

    public class TeleportEventArgs : EventArgs
    {
        public TeleportStatus Status { get; set; }
        public int Duration { get; set; }
    }
}
