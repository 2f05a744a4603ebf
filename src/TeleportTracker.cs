/*
 * Keeps one unit's teleport tracking state, which OnTeleport updates from teleport events:
 * positions, an active flag and tick stamps. A start resets the last position to
 * UiState.EnemySpawnPosition, puts the start and end at the given position, stamps the tick and
 * sets the tracker active. A finish only restamps the tick, and an abort clears the active flag.
 * The delay ticks and counter are only stored and read through their accessors here.
 */
using SharpDX;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.Teleport;

public sealed class TeleportTracker
{
    private Vector3 _startPos;
    private Vector3 _lastPos;
    private Vector3 _endPos;

    private bool _isActive;

    /// <summary>
    /// Holds Variables.TickCount from the most recent Start or Finish event.
    /// </summary>
    private int _tickStamp;
    private int _delayTicks;
    private int _counter;

    public TeleportTracker()
    {
    }

    #region Get + Set

    public Vector3 GetStartPosition()
    {
        return _startPos;
    }

    public void SetStartPosition(Vector3 value)
    {
        _startPos = value;
    }

    public Vector3 GetLastPosition()
    {
        return _lastPos;
    }

    public void SetLastPosition(Vector3 value)
    {
        _lastPos = value;
    }

    public Vector3 GetEndPosition()
    {
        return _endPos;
    }

    public void SetEndPosition(Vector3 value)
    {
        _endPos = value;
    }

    public bool GetIsActive()
    {
        return _isActive;
    }

    public void SetIsActive(bool value)
    {
        _isActive = value;
    }

    public int GetTickStamp()
    {
        return _tickStamp;
    }

    public void SetTickStamp(int value)
    {
        _tickStamp = value;
    }

    public int GetDelayTicks()
    {
        return _delayTicks;
    }

    public void SetDelayTicks(int value)
    {
        _delayTicks = value;
    }

    public int GetCounter()
    {
        return _counter;
    }

    public void SetCounter(int value)
    {
        _counter = value;
    }
    #endregion

    public void OnTeleport(Vector3 position, TeleportEventArgs teleportArgs)
    {
        switch (teleportArgs.Status)
        {
            // Finish leaves the active flag as it was, so after a completed teleport GetIsActive
            // still returns true until an Abort or other setter changes it.
            case TeleportStatus.Finish:
                SetTickStamp(Variables.TickCount);
                break;
            case TeleportStatus.Start:
                SetLastPosition(UiState.EnemySpawnPosition);
                SetEndPosition(position);
                SetStartPosition(position);
                SetTickStamp(Variables.TickCount);
                SetIsActive(true);
                break;
            case TeleportStatus.Abort:
                SetIsActive(false);
                break;
            default:
                break;

        }
    }
}
