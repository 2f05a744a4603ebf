using System;

using EnsoulSharp;

/// <summary>
/// Hands handlers on to the host's events.
/// </summary>
internal static class EventHub
{
    public static void AddDrawHandler(Action<EventArgs> handler)
    {
        Game.OnDraw += handler;
    }
}
