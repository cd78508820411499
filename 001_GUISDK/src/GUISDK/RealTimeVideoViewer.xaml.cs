using System;
using System.Windows.Controls;
using Gardalor.Config;
using Gardalor.GUI;

namespace GUISDK
{
    /// <summary>
    /// Interaction logic for RealTimeVideoViewer.xaml
    /// </summary>
    public partial class PluginRtVideoViewer : UserControl
    {
        #region Constructors

        /// <summary>
        /// Output Plugin Rt Video
        /// </summary>
        public PluginRtVideoViewer()
        {
            InitializeComponent();

            // The viewer is created in the constructor, so both Play overloads rely on it
            // existing.
            LoadRtViewerFromDll();
        }

        #endregion

        #region Fields
        private IPluginRtViewer _rtviewer;
        #endregion

        #region Public methods

        /// <summary>
        /// Continue play channel
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        public void Play(Guid channelId)
        {
            // This overload leaves the viewer's current rotation as it is.
            _rtviewer.GoToChannel(channelId);
        }

        /// <summary>
        /// Start play with rotation mode param
        /// </summary>
        /// <param name="channelId">Channel Id</param>
        /// <param name="rotationMode">Rotation mode</param>
        public void Play(Guid channelId, RotationModes rotationMode)
        {
            // Rotation is changed before switching the channel, so the channel opens with it
            // already applied.
            _rtviewer.ChangeRotation(rotationMode);

            _rtviewer.GoToChannel(channelId);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Load rt viewer from dll
        /// </summary>
        private void LoadRtViewerFromDll()
        {
            _rtviewer = SdkGui.SdkGuiFabric.CreatePluginRtVideoViewer();

            var rtViewerUc = _rtviewer as UserControl;

            SdkGui.SetDefaultUserControlsParams(rtViewerUc);

            // The XAML declares no content, so the hosted viewer becomes this control's single
            // child.
            AddChild(rtViewerUc);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // This class never calls Dispose itself; the owner must release the viewer.
            _rtviewer.Dispose();
        }

        #endregion
    }
}
