namespace Gardalor.Analysis
{
    /// <summary>
    /// Result of a video transformation.
    /// </summary>
    public struct VideoTransformerResult
    {
        /// <summary>
        /// Keeps the spelling WasTransfromed, because it is part of the public surface.
        /// </summary>
        public readonly bool WasTransfromed;

        public VideoTransformerResult(bool wasTransfromed)
        {
            WasTransfromed = wasTransfromed;
        }
    }
}
