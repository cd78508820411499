using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Gardalor.Analysis
{
    public abstract class MotionDetector
    {
        /// <summary>
        /// These fields are set by subclasses; only the base defaults are defined here.
        /// </summary>
        protected bool isMcMotionDetector;
        protected bool isFullDecode;
        protected double fullAnalyzeFPS;
        protected bool isShadowDetecting;

        /// <summary>
        /// The list of detection zones.
        /// </summary>
        public readonly List<MDZone> Zones = new List<MDZone>();
        
        /// <summary>
        /// true defines the motion will be detected based on full views analysis, false defines the motion will be detected based on changes between playback frames.
        /// </summary>
        protected bool isNeedFullDecode = true;

        /// <summary>
        /// true means that it is possible to define frames with I-size for this detector, false means that it is impossible.
        /// </summary>
        protected bool isPresentMV = true;

        /// <summary>
        /// Add a whole frame detection zone.
        /// </summary>
        public void AddFullFrameZone() 
        {
            // The default zone covers the whole frame with noise level 0.3 and no size limits.
            var z = new MDZone();
            Zones.Add(z);
            OnZonesChanged();
        }

        /// <summary>
        /// Add a whole frame detection zone with custom objects parameters.
        /// </summary>
        /// <param name="minObjWidth">
        /// A minimum width of an object expressed in relative units (1.0 - whole frame), less than this width objects will not be detected.
        /// </param>
        /// <param name="minObjHeight">
        /// A minimum height of an object expressed in relative units (1.0 - whole frame), less than this height objects will not be detected.
        /// </param>
        public void AddFullFrameZone(float minObjWidth, float minObjHeight) 
        {
            // Noise level is 0 here; values outside 0..1 are clamped by MDZone.
            var z = new MDZone(0.0f, minObjWidth, minObjHeight);
            Zones.Add(z);
            OnZonesChanged();
        }
        
        /// <summary>
        /// Add a detection <paramref name="zone"/>.
        /// </summary>
        /// <param name="zone">Zone to add to detector.</param>
        public void AddZone(MDZone zone) 
        {
            // The zone is not checked for null or duplicates.
            Zones.Add(zone);
            OnZonesChanged();
        }

        /// <summary>
        /// Amount of detection zones.
        /// </summary>
        protected int ZonesCount => Zones.Count;

        /// <summary>
        /// Called after every zone addition, so subclasses can rebuild their state from Zones.
        /// </summary>
        protected virtual void OnZonesChanged()
        {
        }

        /// <summary>
        /// false indicates that this detector is intended to operate in c# analytics, true - in c++ analytics.
        /// </summary>
        public bool IsMcMotionDetector => isMcMotionDetector;

        /// <summary>
        /// Interval (FPS) of performing the analysis of a full frame in fps
        /// </summary>
        [SuppressMessage("Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "fps", Justification = "By design.")]
        public double FullAnalyzeFPS
        {
            set => fullAnalyzeFPS = value;
            get => fullAnalyzeFPS;
        }

        public bool IsShadowDetecting
        {
            set => isShadowDetecting = value;
            get => isShadowDetecting;
        }
    }
}
