// Stand-in for the host program that loads Gardalor plug-ins: its command line. See StandInHost.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows;
using Gardalor;
using Gardalor.Events;
using Gardalor.GUI;

namespace PluginHost
{
    public static class Program
    {
        private const string Usage =
            "Usage: PluginHost <plug-in assembly> [--seconds N] [--settings FILE] [--channels FILE]\n" +
            "       PluginHost <plug-in assembly> --edit-settings FILE\n" +
            "       PluginHost <plug-in assembly> --show-menu-items [--channels FILE]";

        [STAThread]
        public static int Main(string[] args)
        {
            var options = ReadOptions(args);
            int seconds = 0;
            if (options == null || (options.ContainsKey("--seconds") && !int.TryParse(options["--seconds"], out seconds)))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            var assembly = StandInHost.LoadAssembly(options[""], out var error);
            var plugin = assembly == null ? null : StandInHost.CreatePlugin(assembly);
            if (plugin == null)
            {
                Console.Error.WriteLine(error ?? "No IPlugin class in " + options[""]);
                return 1;
            }

            try
            {
                var toolSet = new ClientToolSet(options.TryGetValue("--channels", out var channelsFile) ? channelsFile : null);
                foreach (ClientToolSet.ChannelDescription channel in toolSet.GetChannels())
                {
                    Console.WriteLine("Channel: {0} {1}", channel.Id.ToString().ToUpperInvariant(), channel.Name);
                }

                var host = new StandInHost();
                plugin.Initialize(host);
                Console.WriteLine("Plug-in: {0} ({1}, {2})", plugin.Name, plugin.Manufacturer, plugin.Id.ToString().ToUpperInvariant());
                foreach (var eventType in host.EventTypes)
                {
                    Console.WriteLine("Event type: " + StandInHost.GetName<EventLocalizedNameAttribute>(eventType, a => a.Name));
                }
                foreach (var processorType in host.EventProcessorTypes)
                {
                    Console.WriteLine("Event processor: " + StandInHost.GetName<PluginGUINameAttribute>(processorType, a => a.Name));
                }
                var menuItems = host.MenuItemTypes.Select(registration => (IClientPluginMenuItem)Activator.CreateInstance(registration.Item1)).ToList();
                for (var i = 0; i < menuItems.Count; i++)
                {
                    Console.WriteLine("Menu item: {0}, image {1}, registered for {2}", menuItems[i].Header, menuItems[i].ImageName,
                        string.Join(", ", host.MenuItemTypes[i].Item2.Select(id => id.ToString().ToUpperInvariant())));
                    Console.WriteLine("Menu item {0} is {1}", menuItems[i].Header, menuItems[i].HasActivePlugins(toolSet) ? "active" : "not active");
                }

                if (options.TryGetValue("--edit-settings", out var settingsFile))
                {
                    EditSettings(host, settingsFile);
                }
                else if (options.ContainsKey("--show-menu-items"))
                {
                    ShowMenuItems(menuItems, toolSet);
                }
                else
                {
                    Run(host, options.TryGetValue("--settings", out settingsFile) ? settingsFile : null, seconds);
                }
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is SerializationException || e is UnauthorizedAccessException || e is TypeLoadException)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// The first argument is the assembly, under the key "". Gives null when the arguments do
        /// not fit.
        /// </summary>
        private static Dictionary<string, string> ReadOptions(string[] args)
        {
            var withValue = new[] { "--seconds", "--settings", "--edit-settings", "--channels" };
            if (args.Length == 0)
            {
                return null;
            }

            var options = new Dictionary<string, string> { { "", args[0] } };
            for (var i = 1; i < args.Length; i++)
            {
                if (args[i] == "--show-menu-items")
                {
                    options[args[i]] = "";
                }
                else if (withValue.Contains(args[i]) && i + 1 < args.Length)
                {
                    options[args[i]] = args[++i];
                }
                else
                {
                    return null;
                }
            }
            return options;
        }

        /// <summary>
        /// Creates each registered processor with the saved settings (with none, an empty
        /// PluginSettings, as a new plug-in gets), prints the events it raises for the seconds
        /// given, then disposes it.
        /// </summary>
        private static void Run(StandInHost host, string settingsFile, int seconds)
        {
            var settings = settingsFile == null ? new PluginSettings() : LoadSettings(settingsFile);
            var processors = host.EventProcessorTypes
                .Select(type => StandInHost.CreateEventProcessor(type, (rawEvent, flag) => Console.WriteLine(rawEvent.GetDescription(null).Text)))
                .ToList();
            foreach (var processor in processors)
            {
                processor.Initialize(settings);
            }

            Thread.Sleep(TimeSpan.FromSeconds(seconds));
            foreach (var processor in processors)
            {
                processor.Dispose();
            }
        }

        /// <summary>
        /// Lets each processor that has settings edit them in its own window, then saves them.
        /// </summary>
        private static void EditSettings(StandInHost host, string settingsFile)
        {
            var settings = File.Exists(settingsFile) ? LoadSettings(settingsFile) : new PluginSettings();
            foreach (var type in host.EventProcessorTypes.Where(type => type.IsDefined(typeof(PluginHasSettingsAttribute), false)))
            {
                using (var processor = StandInHost.CreateEventProcessor(type, (rawEvent, flag) => { }))
                {
                    settings = processor.SetSettings(settings);
                }
            }

            using (var stream = File.Create(settingsFile))
            {
                new BinaryFormatter().Serialize(stream, settings);
            }
            Console.WriteLine("Settings saved to " + settingsFile);
        }

        /// <summary>
        /// Opens the window of each menu item, as a click on it does, until the last window closes.
        /// </summary>
        private static void ShowMenuItems(List<IClientPluginMenuItem> menuItems, IPluginClientToolSet toolSet)
        {
            var application = new Application { ShutdownMode = ShutdownMode.OnLastWindowClose };
            foreach (var menuItem in menuItems)
            {
                menuItem.ShowWindow(toolSet);
            }
            application.Run();
        }

        private static PluginSettings LoadSettings(string settingsFile)
        {
            using (var stream = File.OpenRead(settingsFile))
            {
                return (PluginSettings)new BinaryFormatter().Deserialize(stream);
            }
        }
    }
}
