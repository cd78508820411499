namespace Gardalor.Config
{
    /// <summary>
    /// How a channel's picture is rotated.
    /// </summary>
    public enum RotationModes
    {
    }
}
