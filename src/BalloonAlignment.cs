namespace Imouto
{
    /// <summary>
    /// Which side of the character a balloon or command window stands on.
    /// </summary>
    public enum BalloonAlignment
    {
        Left,
        Right,
        // Keeps the window's side until it would cross the working area's edge, then flips it.
        Auto,
        // Leaves the window where it is when the character moves.
        Free,
    }
}
