using System;
using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>
    /// Entry point of a plug-in assembly. The host finds the class that implements it, creates it
    /// and calls Initialize, where the plug-in registers its types.
    /// </summary>
    public interface IPlugin
    {
        Guid Id { get; }

        string Name { get; }

        string Manufacturer { get; }

        void Initialize(IPluginHost host);
    }

    /// <summary>
    /// Handed in by the host program to IPlugin.Initialize.
    /// </summary>
    public interface IPluginHost
    {
        /// <summary>
        /// Registers an event type, a RawEvent subclass, that the plug-in raises.
        /// </summary>
        void RegisterExternalEvent(Type eventType);

        /// <summary>
        /// Registers an EventProcessor subclass; the host creates its instances.
        /// </summary>
        void RegisterEventProcessor(Type eventProcessorType);

        /// <summary>
        /// Registers a client menu item, an IClientPluginMenuItem, for the given ids.
        /// </summary>
        void RegisterMenuItem(Type menuItemType, List<Guid> ids);
    }

    /// <summary>
    /// Name under which the host shows a plug-in type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginGUINameAttribute : Attribute
    {
        public PluginGUINameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// Marks a plug-in type whose settings are edited through its own SetSettings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginHasSettingsAttribute : Attribute
    {
    }

    /// <summary>
    /// Settings the host stores for a plug-in and hands back to it.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class PluginSettings
    {
        public object generalSettings;

        public object channelSpecificSettings;
    }
}
