using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Gardalor.Action_;
using Gardalor.Analysis;
using Gardalor.Config;
using JetBrains.Annotations;
#pragma warning disable 618

namespace Gardalor.Analysis
{
    /// <summary>
    /// Base class for implementing VideoAnalyst.
    /// <para>
    /// The VideoAnalyst module implements the concept of Analytical plug-in. 
    /// For each device channel (real or virtual) capable of providing video and/or motion map data, 
    /// a separate VideoAnalyst instance is created by factory, which provides a mechanism for interaction with the plug-in with VideoAnalyst. 
    /// For each video frame and motion map that meets the required criteria, a Process method is called, which provides a "process" function with all the required data and settings, and an interface for generating new events.
    /// </para>
    /// <para>
    /// Each analytical plug-in (VideoAnalyst) receives video data and motion map object grids from all virtual and real data 
    /// channels for which this plug-in instance has been created.
    /// Analytical plug-ins detect events (motion is the most important and frequent), and generate them using the GenerateEvent function, 
    /// which is passed as a parameter to the analytical plug-in instance.
    /// Note that such operations (including receiving a control REST services, such as DisconnectCameras, from an external event handling action) 
    /// can be performed asynchronously by the Server in terms of processing duration, and must return quickly enough to avoid a timeout error.
    /// </para>
    /// </summary>
    /// <seealso cref="System.IDisposable"/>
    public abstract class VideoAnalyst : IDisposable
    {
        /// <summary>
        /// Gets or sets the method for generating events - this functionality is available directly from the VideoAnalyst.
        /// </summary>
        public GenerateEventDelegate GenerateEvent;

        /// <summary>
        /// Gets or sets the method for generating server commands. The main use case for this method is to commands to execute action's scenarios. (For synchronization with processing of agrregate events). 
        /// Such functionality is available directly from VideoAnalyst.
        /// </summary>
        public SendServerCommandDelegate SendServerCommand;

        /// <summary>
        /// Method to initialize the VideoAnalyst plugin after its creation.
        /// </summary>
        /// <param name="id">Plug-in analytical system identifier.</param>
        /// <param name="analystToolSet">Object for the toolkit, which creates this instance of the analytical plug-in.</param>
        /// <param name="pluginEnv">Class describing the runtime environment of the plug-in.</param>
        public abstract void Initialize(Guid id, IPluginAnalystToolSet analystToolSet, PluginEnvironment pluginEnv);

        /// <summary>
        /// Method for processing the input stream.
        /// The input is passed <paramref name="image"/>, <paramref name="motionMap"/> and <paramref name="background"/> if <see cref="NeedBackground"/> is true.
        /// Also in the case of the selection of motion detector by frame <see cref="NeedVideoFrames"/> the frame is passed.
        /// If video decoding has not been successful (defective frame), the plug-in receives the input image stream without decoding.
        /// </summary>
        /// <param name="image">Video frame.</param>
        /// <param name="motionMap">Motion map of video.</param>
        /// <param name="background">Background image of video.</param>
        public abstract void Process(ImageData image, MotionMap motionMap, BackgroundImage background);

        /// <summary>
        /// Method of performing actions for the final release of used resources. Called before destructor call.
        /// </summary>
        public abstract void Dispose();

        /// <summary>
        /// Method of changing plug-in settings.
        /// </summary>
        /// <param name="channel">Identifier of the real or virtual channel to configure.</param>
        /// <param name="settingsHost">Settings handler for all analysis plug-ins running. Processes settings for each plug-in, serial execution of the proceedings.</param>
        /// <param name="settings">A class that defines common settings for all analytical plug-ins.</param>
        /// <returns>Modified class plug-in settings.</returns>
        public abstract PluginSettings SetSettings(Guid channel, ISettingsHost settingsHost, PluginSettings settings);

        /// <summary>
        /// Property that defines the ability to process partially decoded frames.
        /// If true, the plug-in is guaranteed to get data from P- and I-frames, and not from B-frames.
        /// </summary>
        /// <value>
        /// True when supports decode capability.
        /// </value>
        [PublicAPI]
        public virtual Boolean SupportsPartlyDecodedFrames => false;

        /// <summary>
        /// Property for defining the use of a background image, which is saved after ending of the <see cref="MinTimeBetweenFrames"/> period. 
        /// By default, the background image value doesn't save and doesn't pass to video analyst.
        /// </summary>
        /// <value>
        /// True if background should be passed.
        /// </value>
        [PublicAPI]
        public virtual Boolean NeedBackground => false;

		/// <summary>
		/// Property that specifies the minimum interval between video frames to be passed to a plug-in.
		/// If this interval is not specified, the analytical plug-in will receive any data upon receipt.
		/// Frames received more often than this interval will be ignored.
		/// </summary>
		/// <value>
		/// The minimum interval between video frames.
		/// </value>
		[PublicAPI]
        public virtual TimeSpan MinTimeBetweenFrames => TimeSpan.Zero;

		/// <summary>
		/// Property defining the maximum interval between video frames.
		/// If this interval is specified, and the difference between the current time and the time of receipt of the last frame is exceeded, 
		/// then <see cref="EmptyFrame"/> is generated. By default, the value is <see cref="TimeSpan.MaxValue"/>.
		/// </summary>
		/// <value>
		/// The maximum time between frames.
		/// </value>
		[PublicAPI]
        public virtual TimeSpan MaxTimeBetweenFrames => TimeSpan.MaxValue;

		/// <summary>
		/// Gets or sets the server role of the channel.
		/// </summary>
		/// <value>
		/// The server role for channel.
		/// </value>
		/// <seealso cref="ServerRole" />
		protected ServerRole ServerRoleForChannel { get; set; }

        /// <summary>
        /// Pixel format of the video frames passed to the plug-in. By default, BGR24.
        /// </summary>
        [PublicAPI]
        public virtual VAPixelFormat PixelFormat => VAPixelFormat.BGR24;

        /// <summary>
        /// Method of processing an external command (REST requests).
        /// For example, the implementation of algorithms training from REST requests.
        /// </summary>
        /// <param name="cmdObj">External command (inherited class).</param>
        /// <returns>The response is returned to the caller. Result interpretation depends on the action taking in response to the command.</returns>
        public virtual Object ProcessCommand(object cmdObj)
        {
            // By default no command is handled and null is returned.
            return null;
        }

		/// <summary>
		/// Method to get additional data of a plug-in.
		/// </summary>
		/// <returns>
		/// Additional data.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "By design.")]
		[PublicAPI]
        public virtual Object GetAdditionalInfo()
        {
            // By default no additional information is available.
            return null;
        }

		/// <summary>
		/// Method to get additional data of a plug-in, based on additional parameters.
		/// </summary>
		/// <param name="parameters">Additional parameters.</param>
		/// <returns>
		/// Additional data.
		/// </returns>
		[PublicAPI]
        public virtual Object GetAdditionalInfo(params object[] parameters)
        {
            // The parameters are ignored by default.
            return null;
        }

		/// <summary>
		/// Method to get binary settings of a plug-in.
		/// </summary>
		/// <returns>
		/// Serialized settings of analytics.
		/// </returns>
		[PublicAPI]
        public virtual Byte[] GetBinarySettings()
        {
            // Null means the plug-in has no binary settings to store.
            return null;
        }

        /// <summary>
        /// Method to set binary settings of a plug-in on initialization.
        /// </summary>
        /// <param name="binarySettings">Serialized algorithm analytical parameters.</param>
        public virtual void SetSettings(Byte[] binarySettings)
        {
        }

		/// <summary>
		/// Method that allows the analytical plug-in to affect the generation and batching of events (aggregation). If zones are not allocated within analytics, an empty list is returned.
		/// </summary>
		/// <param name="channelSpecificSettings">Channel specific settings of the plug-in.</param>
		/// <returns>
		/// List of analytic zones.
		/// </returns>
		[PublicAPI]
        [NotNull]
        public virtual List<VideoAnalystZone> GetZones(object channelSpecificSettings)
        {
            // Returns a new list on each call, so callers may change it freely.
            return new List<VideoAnalystZone>();
        }

		/// <summary>
		/// Property, indicating the need for a plugin to have an image of the current analytic channel.
		/// </summary>
		/// <returns>
		///   <c>true</c> if needs channel image; otherwise, <c>false</c>.
		/// </returns>
		[PublicAPI]
        public virtual Boolean NeedReferencedImage()
        {
            // By default no reference image is requested.
            return false;
        }

		/// <summary>
		/// Property indicating whether the analytics needs decoded frames.
		/// </summary>
		/// <returns>
		///   <c>true</c> if needs frame; otherwise, <c>false</c>.
		/// </returns>
		[PublicAPI]
        public virtual Boolean NeedVideoFrames()
        {
            // By default decoded frames are requested.
            return true;
        }

        /// <summary>
        /// Converts plug-in settings given as JSON into plug-in settings.
        /// </summary>
        /// <param name="settingsJson">Settings in JSON.</param>
        /// <param name="currentSettings">Current plug-in settings.</param>
        /// <param name="converter">JSON converter.</param>
        /// <returns>Plug-in settings.</returns>
        [PublicAPI]
        public virtual PluginSettings ConvertJsonSettingsToPluginSettings(string settingsJson, PluginSettings currentSettings, IJsonConverter converter)
        {
            // Returns null by default, which means the JSON settings are not supported.
            return default(PluginSettings);
        }

        /// <summary>
        /// Converts plug-in settings into JSON.
        /// </summary>
        /// <param name="currentSettings">Current plug-in settings.</param>
        /// <param name="converter">JSON converter.</param>
        /// <returns>Settings in JSON.</returns>
        [PublicAPI]
        public virtual string ConvertToJsonSettings(PluginSettings currentSettings, IJsonConverter converter)
        {
            // Null means the plug-in has no JSON form for its settings.
            return null;
        }
    }
}
