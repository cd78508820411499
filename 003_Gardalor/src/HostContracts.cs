namespace Gardalor
{
    /// <summary>
    /// Role of the server that a channel runs on.
    /// </summary>
    public enum ServerRole
    {
    }

    /// <summary>
    /// Handed in by the host: the toolkit that creates an analytical plug-in.
    /// </summary>
    public interface IPluginAnalystToolSet
    {
    }

    /// <summary>
    /// Handed in by the host: the runtime environment of a plug-in.
    /// </summary>
    public class PluginEnvironment
    {
    }

    /// <summary>
    /// Handed in by the host: processes the settings of the running analysis plug-ins.
    /// </summary>
    public interface ISettingsHost
    {
    }

    /// <summary>
    /// Handed in by the host: converts plug-in settings to and from JSON.
    /// </summary>
    public interface IJsonConverter
    {
    }

    /// <summary>
    /// Method for sending a command to the server; returns the server's answer.
    /// </summary>
    public delegate object SendServerCommandDelegate(object command);
}
