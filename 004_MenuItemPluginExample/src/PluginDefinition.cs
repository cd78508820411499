/*
 * Registers the plugin's parts with the host: Initialize first registers ExampleEventProcessor,
 * then registers MenuItemExample tied to a one-element list holding that event processor's Guid.
 * Id, Name and Manufacturer return fixed values.
 */
using Gardalor;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MenuItem_PluginExample
{
    [GuidAttribute("606B2F3D-1982-4A2E-A56C-5EC46F7C8C61")]
    public class PluginDefinition : IPlugin
    {
        public Guid Id
        {
            get { return new Guid("DC0904D8-5CE8-4FDF-864C-FBCBF3344A4E"); }
        }

        public string Name
        {
            get { return "Menu item plugin example"; }
        }

        public string Manufacturer
        {
            get { return "Manufacturer example"; }
        }

        public void Initialize(IPluginHost host)
        {
            var eventProcessorIdList = new List<Guid>
             {
                 new Guid(ExampleEventProcessorId)
             };

            host.RegisterEventProcessor(typeof(ExampleEventProcessor));
            host.RegisterMenuItem(typeof(MenuItemExample), eventProcessorIdList);
        }


        /// <summary>
        /// ExampleEventProcessor's Guid attribute uses this same constant, so the Guid in
        /// Initialize's list matches that type.
        /// </summary>
        public const string ExampleEventProcessorId = "784888F2-6A5C-4147-A992-9310FF35A7C4";
    }
}
