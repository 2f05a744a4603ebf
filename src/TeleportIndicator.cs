/*
 * Follows one unit's teleport through its status events and turns it into a timed progress bar
 * with a percentage label. OnTeleport stores the duration and status and sets the start and end
 * ticks. SetStatus stamps each change with Variables.TickCount and keeps the stamp before it, so
 * GetElapsedTime can measure the span between two changes. UpdateBar, called each frame,
 * recomputes the percent and the bar's end point from those ticks and returns false once the
 * animation window has run out. DrawLine and DrawLabel then render from the stored position and
 * percent, with layout taken from UiState.
 */
using System;
using SharpDX;
using System.Drawing;
using EnsoulSharp.SDK;
using InfoColor = SharpDX.Color;
using EnsoulSharp.SDK.Teleport;
using EnsoulSharp.SDK.Rendering;
using EnsoulSharp.SDK.Rendering.Caches;

public sealed class TeleportIndicator
{
    /// <summary>
    /// _statusTick is the tick of the latest SetStatus and _previousStatusTick the one before it,
    /// so their difference is how long the previous status lasted.
    /// </summary>
    private TeleportStatus _status;
    private float _previousStatusTick;
    private float _statusTick;

    private int _delay;
    private float _startTick;
    private float _endTick;
    private float _barPercent;
    private Vector2 _barPosition;
    private int _duration;

    public TeleportIndicator()
    {
        // Sets Unknown so that _statusTick starts at the construction tick and _previousStatusTick
        // stays 0.
        SetStatus(TeleportStatus.Unknown);
    }

    #region Get + Set

    public int GetDelay()
    {
        return _delay;
    }

    public void SetDelay(int value)
    {
        _delay = value;
    }

    public float GetStartTick()
    {
        return _startTick;
    }

    public void SetStartTick(float value)
    {
        _startTick = value;
    }

    public float GetEndTick()
    {
        return _endTick;
    }

    public void SetEndTick(float value)
    {
        _endTick = value;
    }

    public float GetBarPercent()
    {
        return _barPercent;
    }

    public void SetBarPercent(float value)
    {
        _barPercent = value;
    }

    public Vector2 GetBarPosition()
    {
        return _barPosition;
    }

    public void SetBarPosition(Vector2 value)
    {
        _barPosition = value;
    }

    public int GetDuration()
    {
        return _duration;
    }

    public void SetDuration(int value)
    {
        _duration = value;
    }

    public TeleportStatus GetStatus()
    {
        return _status;
    }

    public void SetStatus(TeleportStatus value)
    {
        _status = value;
        // The old stamp must be copied before it is overwritten, or the previous status's span
        // would be lost.
        _previousStatusTick = _statusTick;
        _statusTick = Variables.TickCount;
    }
    #endregion

    /// <summary>
    /// Start gives the time since it began; Abort and Finish give the span between the last two
    /// status changes, but only for GetDelay() ms after the change. Example: start at 1000, abort
    /// at 4000, delay 2000 gives 3000 up to tick 6000 and 0 after it.
    /// </summary>
    public float GetElapsedTime()
    {
        switch (GetStatus())
        {
            case TeleportStatus.Start:
                return Variables.TickCount - _statusTick; // How Long Recalling
            case TeleportStatus.Abort:
                if ((Variables.TickCount - _statusTick) > GetDelay())
                {
                    return 0f;
                }
                return _statusTick - _previousStatusTick; // Recall Aborted After
            case TeleportStatus.Finish:
                if ((Variables.TickCount - _statusTick) > GetDelay())
                {
                    return 0f;
                }
                return _statusTick - _previousStatusTick; // Recall Ended After
        }
        return 0f;
    }

    public InfoColor GetColor(bool isSelf)
    {
        switch (GetStatus())
        {
            case TeleportStatus.Start:
                return isSelf ? InfoColor.Beige : InfoColor.White;
            case TeleportStatus.Abort:
                return isSelf ? InfoColor.GreenYellow : InfoColor.White;
            case TeleportStatus.Finish:
                return isSelf ? InfoColor.Red : InfoColor.Yellow;
            case TeleportStatus.Unknown:
            default:
                return isSelf ? InfoColor.Black : InfoColor.White;
        }
    }

    public bool UpdateBar(bool update)
    {
        // Example: a Start with duration 8000 and delay 1000 keeps the bar alive until _statusTick
        // + 9000, while a Finish or Abort keeps it for only the 1000 ms delay.
        var animDuration = GetStatus() == TeleportStatus.Start ? GetDuration() + GetDelay() : GetDelay();
        if (_statusTick + animDuration <= Variables.TickCount)
        {
            SetStartTick(0);
            // With _statusTick at 0 the check above stays true on later calls, so the bar stays
            // hidden until SetStatus stamps a new tick.
            _statusTick = 0f;
            return false;
        }
        if (update)
        {
            // While running, the start tick is 0 and time is measured up to now; after a Finish or
            // Abort it is frozen, which stops the bar. Example: end tick 1000, now 5000, duration
            // 8000 gives 4000 / 8000 * 100 = 50, clamped to 2 through 100.
            var elapsed = (GetStartTick() > 0 ? GetStartTick() : Variables.TickCount) - GetEndTick();
            SetBarPercent(Math.Max(2, Math.Min(100, elapsed / GetDuration() * 100)));
            // The bar spans 430 px on a wide screen and 360 px otherwise, so 50% puts the end 215
            // or 180 px right of BarStart.
            SetBarPosition(new Vector2(UiState.TeleportBarStyle.BarStart.X + (UiState.IsWideScreen ? 430 : 360) * GetBarPercent() / 100, UiState.TeleportBarStyle.BarStart.Y));
        }
        return true;
    }

    public void OnTeleport(TeleportEventArgs args)
    {
        SetDuration(args.Duration);
        SetStatus(args.Status);

        if (args.Status == TeleportStatus.Start)
        {
            SetStartTick(0);
            SetEndTick(Variables.TickCount);
        }
        else if (args.Status == TeleportStatus.Finish || args.Status == TeleportStatus.Abort)
        {
            // Stamping the start tick here freezes the elapsed value that UpdateBar computes.
            SetStartTick(Variables.TickCount);
        }
    }

    public void DrawLine(LineCache lineTexture) // Bar
    {        
        // The line runs from the bar start, shifted by the icon gap, to the computed end, and is
        // 21 or 19 px thick depending on screen width.
        LineRender.Draw(lineTexture, UiState.TeleportBarStyle.BarStart + UiState.TeleportBarStyle.IconGap, GetBarPosition(), UiState.TeleportBarStyle.GetTeleportColor(GetStatus()), UiState.IsWideScreen ? 21 : 19);
    }

    public void DrawLabel(SpriteCache spriteInformation, FontCache fontInformation)
    {
        SpriteRender.Draw(spriteInformation, GetBarPosition());

        var percentText = Math.Round(GetBarPercent()) + "%";
        TextRender.Draw(fontInformation, percentText, GetBarPosition() + UiState.TeleportBarStyle.LabelOffset, InfoColor.White);
    }
}
