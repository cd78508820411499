// Stand-in for the host program that loads Gardalor plug-ins; that program is not part of this SDK.
// It does the host's part and no more: it loads a plug-in assembly, lets the plug-in register its
// types, creates the registered event processors, hands them their settings and GenerateEvent, and
// hands the registered menu items a tool set whose channels come from a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Gardalor;

namespace PluginHost
{
    /// <summary>
    /// The IPluginHost handed to a plug-in's Initialize; it keeps what the plug-in registers.
    /// </summary>
    public class StandInHost : IPluginHost
    {
        public readonly List<Type> EventTypes = new List<Type>();
        public readonly List<Type> EventProcessorTypes = new List<Type>();
        public readonly List<Tuple<Type, List<Guid>>> MenuItemTypes = new List<Tuple<Type, List<Guid>>>();

        public void RegisterExternalEvent(Type eventType)
        {
            EventTypes.Add(eventType);
        }

        public void RegisterEventProcessor(Type eventProcessorType)
        {
            EventProcessorTypes.Add(eventProcessorType);
        }

        public void RegisterMenuItem(Type menuItemType, List<Guid> ids)
        {
            MenuItemTypes.Add(Tuple.Create(menuItemType, ids));
        }

        /// <summary>
        /// Loads the plug-in assembly at path, or gives null with the reason when there is none.
        /// Assemblies the plug-in asks for, its own included, are then looked up beside it.
        /// </summary>
        public static Assembly LoadAssembly(string path, out string error)
        {
            error = null;
            if (!File.Exists(path))
            {
                error = "Plug-in assembly not found: " + path;
                return null;
            }

            var directory = Path.GetDirectoryName(Path.GetFullPath(path));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var file = Path.Combine(directory, new AssemblyName(args.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            try
            {
                return Assembly.LoadFrom(path);
            }
            catch (BadImageFormatException)
            {
                error = "Not a .NET assembly: " + path;
                return null;
            }
        }

        /// <summary>
        /// Creates the assembly's IPlugin class, or gives null when it has none. Types that cannot
        /// be loaded here (a WPF window where WPF is absent) are passed over.
        /// </summary>
        public static IPlugin CreatePlugin(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }

            var pluginType = types.FirstOrDefault(type =>
                type != null && !type.IsAbstract && typeof(IPlugin).IsAssignableFrom(type));
            return pluginType == null ? null : (IPlugin)Activator.CreateInstance(pluginType);
        }

        /// <summary>
        /// Creates a registered event processor and hands it GenerateEvent, as the host does
        /// before it calls Initialize.
        /// </summary>
        public static EventProcessor CreateEventProcessor(Type eventProcessorType, GenerateEventDelegate generateEvent)
        {
            var processor = (EventProcessor)Activator.CreateInstance(eventProcessorType);
            processor.GenerateEvent = generateEvent;
            return processor;
        }

        public static string GetName<TAttribute>(Type type, Func<TAttribute, string> name) where TAttribute : Attribute
        {
            var attribute = type.GetCustomAttribute<TAttribute>();
            return attribute == null ? type.FullName : name(attribute);
        }
    }
}
