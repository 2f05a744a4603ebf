using System.Linq;

using EnsoulSharp;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.Teleport;

using SharpDX;

/// <summary>
/// The screen and map state that the teleport bar and the trackers read.
/// </summary>
public static class UiState
{
    // Wider than 4:3.
    public static bool IsWideScreen => Game.ScreenWidth * 3 > Game.ScreenHeight * 4;

    public static Vector3 EnemySpawnPosition => GameObjects.SpawnPoints.First(s => s.IsEnemy).Position;

    public static class TeleportBarStyle
    {
        // The bar's left end on screen.
        public static readonly Vector2 BarStart = new Vector2(745, 820);

        // Offset from the left end where the bar's line starts.
        public static readonly Vector2 IconGap = new Vector2(4, 0);

        // Offset of the percent label from the bar's end.
        public static readonly Vector2 LabelOffset = new Vector2(-12, -30);

        public static Color GetTeleportColor(TeleportStatus status)
        {
            switch (status)
            {
                case TeleportStatus.Start:
                    return Color.DeepSkyBlue;
                case TeleportStatus.Abort:
                    return Color.OrangeRed;
                case TeleportStatus.Finish:
                    return Color.LimeGreen;
                default:
                    return Color.Gray;
            }
        }
    }
}
