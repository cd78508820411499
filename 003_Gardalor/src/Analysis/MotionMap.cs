using System;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;

namespace Gardalor.Analysis
{
    /// <summary>
    /// Represents the class where zones are applied.
    /// </summary>
    public class MotionMap
    {
        /// <summary>
        /// RGB map is created only when require by plugin settings
        /// </summary>
        public byte[] ColorMap;
        /// <summary>
        /// Each cell holds a 1-based object number, with zero for no object.
        /// </summary>
        public short[,] motionObjectMap;

        /// <summary>
        /// The number of objects (blobs) detected based on this map.
        /// </summary>
        public int MotionObjectsCount => motionObjects.Count;

        /// <summary>
        /// The width of the current map in cells.
        /// </summary>
        public int Width => width;
        /// <summary>
        /// The height of the current map in cells.
        /// </summary>
        public int Height => height;

        /// <summary>
        /// Indicates whether motion was detected for this map - true if there was any, false otherwise
        /// </summary>
        public bool MotionExists => motionObjects.Count > 0;

        /// <summary>
        /// Defines the Source of the MotionMap
        /// </summary>
        public MotionMapSource Source { get; set; }

        /// <summary>
        /// Objects (blobs) detected in the map.
        /// </summary>
        public System.Collections.Generic.List<MotionObject> motionObjects;
        private readonly int width;
        private readonly int height;

        /// <summary>
        /// The constructor generates a detection zone linking it to be grid and accepts the list of objects (blobs) 
        /// detected on the grid in order to fill the matrix zone where numbers indicated in matrix cells indicate 
        /// the object number in the list, and they, the objects, in turn contain the link to the map. 
        /// Objects indicated in the zone by cell indexes (1,2,3..), not by their list indexes. 
        /// </summary>
        /// <param name="map"> A matrix of numbers denoting the objects. </param>
        /// <param name="motionObjects">A list of objects detected in the map.</param>
        public MotionMap(short[,] map, System.Collections.Generic.List<MotionObject> motionObjects)
        {
            // The array is kept by reference, not copied.
            motionObjectMap = map;
            height = map.GetLength(0);
            width = map.GetLength(1);
            this.motionObjects = motionObjects;
        }

        public MotionMap(MotionMap mMap)
        {
            // With a null source every field stays default, including motionObjects as null, so
            // MotionObjectsCount would throw.
            if (mMap == null)
            {
                return;
            }

            width = mMap.width;
            height = mMap.height;
            Source = mMap.Source;

            var objectsCount = mMap.MotionObjectsCount;
            motionObjects = new System.Collections.Generic.List<MotionObject>(objectsCount);
            motionObjectMap = new short[height, width];
            // Copies width*height shorts, for example 40x30 gives 2400 bytes.
            Buffer.BlockCopy(mMap.motionObjectMap, 0, motionObjectMap, 0, width*height*sizeof(short));
            var mMapMotionObjects = mMap.motionObjects;
            for (int i = 0; i < objectsCount; i++)
            {
                // Each object is copied through its copy constructor instead of being shared.
                motionObjects.Add(new MotionObject(mMapMotionObjects[i]));
            }
        }
    }
}
