namespace Gardalor
{
    /// <summary>
    /// Handed in by the client host: the tools a client plug-in works with.
    /// </summary>
    public interface IPluginClientToolSet
    {
    }
}
