/*
 * Holds the start, middle and end world positions of one teleport route as public fields set by
 * the constructor.
 */
using SharpDX;
using EnsoulSharp.SDK;
using EnsoulSharp.SDK.Teleport;

public sealed class TeleportPath
{
    public Vector3 StartPosition;
    public Vector3 MidPosition;
    public Vector3 EndPosition;

    public TeleportPath(Vector3 start, Vector3 mid, Vector3 end)
    {
        StartPosition = start;
        MidPosition = mid;
        EndPosition = end;
    }
}
