using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Action_
{
    /// <summary>
    /// An action the server runs on events; ExternalAction implements it.
    /// </summary>
    public interface IAction
    {
        bool IsConfigurated { get; }

        string Description { get; }

        bool IsChannelIndependent { get; }

        void Initialize(IActionHost host);

        void Run(RawEvent rawEvent);
    }

    /// <summary>
    /// Handed in by the host to IAction.Initialize.
    /// </summary>
    public interface IActionHost
    {
    }

    /// <summary>
    /// Host that an action targets.
    /// </summary>
    public enum ActionTarget
    {
    }

    /// <summary>
    /// Method for executing a device command; returns the device's answer.
    /// </summary>
    public delegate object ExecuteCommandDelegate(object command);
}
