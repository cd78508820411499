using System;
using System.Diagnostics.CodeAnalysis;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;

namespace Gardalor.Action_
{
	/// <summary>
	/// Class that defines the connection of the action with the Brirarel Server.
	/// </summary>
	/// <seealso cref="Gardalor.Action_.IAction" />
	[Serializable]
	[GardalorSerializable]
	public abstract class ExternalAction : IAction
	{
		/// <summary>
		/// Gets a value indicating whether this action is configurated.
		/// </summary>
		/// <value>
		///   <c>true</c> if this action is configurated; otherwise, <c>false</c>.
		/// </value>
		public abstract bool IsConfigurated { get; }

		/// <summary>
		/// Gets the description of the action. Visible in the Brirarel Configurator.
		/// </summary>
		/// <value>
		/// The description.
		/// </value>
		public abstract String Description { get; }

		/// <summary>
		/// Method that is executed.
		/// </summary>
		/// <param name="rawEvent">Event.</param>
		public abstract void Run(RawEvent rawEvent);

		/// <summary>
		/// Method to initialize the action.
		/// </summary>
		/// <param name="host">Parent class to generate events and execute commands.</param>
		public virtual void Initialize(IActionHost host)
		{
			// Subclasses read ActionHost. Because the field is not serialized, it is null after
			// deserialization until Initialize is called again.
			ActionHost = host;
		}

		/// <summary>
		/// Method for executing device commands.
		/// </summary>
		[NonSerialized]
		public ExecuteCommandDelegate ExecuteCommand;

		/// <summary>
		/// Method for generating events.
		/// </summary>
		[NonSerialized]
		public GenerateEventDelegate GenerateEvent;

		/// <summary>
		/// Gets a value indicating whether this action is channel independent. 
		/// If an action is channel independent then 
		/// it will be executed despte of what channel was <see cref="RawEvent.RawEvent">event/see>'s' source.
		/// </summary>
		/// <value>
		///   <c>true</c> if this action is channel independent; otherwise, <c>false</c>.
		/// </value>
		public virtual Boolean IsChannelIndependent { get { return true; } }

		/// <summary>
		/// Gets the action host.
		/// </summary>
		/// <value>
		/// The action host.
		/// </value>
		[NonSerialized]
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "Subclasses use it.")]
		protected IActionHost ActionHost;
	}
}
