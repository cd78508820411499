using System;

namespace Gardalor.Analysis
{
    /// <summary>
    /// Represents the motion detection zone.
    /// </summary>
    public class MDZone
    {
        /// <summary>
        /// The zone map - representing the zone as a grid where ones indicate the zone and zeros indicate the background.
        /// </summary>
        protected byte[,] map;
        /// <summary>
        /// The width of the zone grid.
        /// </summary>
        protected int mapWidth;
        /// <summary>
        /// The height of the zone grid.
        /// </summary>
        protected int mapHeight;

        /// <summary>
        /// A minimum height of an object expressed in relative units (1.0 - whole frame), objects smaller than this height will not be detected.
        /// </summary>
        protected float minObjHeight;
        /// <summary>
        /// A minimum width of an object expressed in relative units (1.0 - whole frame), objects smaller than this height will not be detected.
        /// </summary>
        protected float minObjWidth;
        /// <summary>
        /// The noise level expressed in relative units (1.0 - the frame is completely noised).
        /// </summary>
        protected float noiseLevel;
        
        /// <summary>
        /// The grid with the size of a video in pixels where ones represent the pixels related to the zone.
        /// </summary>
        public byte[,] pixelMap; // A grid with the cell size of a preview pixel, where ones indicate the pixels entering into the zone. 
        
        /// <summary>
        /// Width of the pixel map.
        /// </summary>
        private int pixelMapWidth;

        /// <summary>
        /// Height of the pixel map.
        /// </summary>
        private int pixelMapHeight;

        /// <summary>
        /// Zone map - representing the zone as a grid where ones indicate the zone and zeros indicate background.
        /// </summary>
        public byte[,] Map
        {
            // The array is [rows, columns]: dimension 1 is the width and dimension 0 is the
            // height. A null value throws here. A new map drops the pixel map built from the old
            // one, so the next InitPixelMap builds it again.
            set {
                map = value;
                pixelMap = null;
                pixelMapWidth = 0;
                pixelMapHeight = 0;
                mapWidth = map.GetLength(1);
                mapHeight = map.GetLength(0);
            }
            get => map;
        }

        /// <summary>
        /// The width of the grid of the zone.
        /// </summary>
        public int MapWidth => mapWidth;

        /// <summary>
        /// The grid height of the zone.
        /// </summary>
        public int MapHeight => mapHeight;

        /// <summary>
        /// A minimum width of a detected object (in relative coordinates 0..1) where 
        /// 1.0 - the width of the entire frame.
        /// </summary>
        public float MinObjWidth
        {
            set
            {
                minObjWidth = value;
                // Clamps the value to the range 0..1.
                if (minObjWidth > 1.0)
                {
                    minObjWidth = 1.0f;
                }
                if (minObjWidth < 0.0)
                {
                    minObjWidth = 0.0f;
                }
            }
            get => minObjWidth;
        }

        /// <summary>
        /// A minimum height of a detected object (in relative coordinates 0..1) where 
        /// 1.0 - the width of the entire frame.
        /// </summary>
        public float MinObjHeight
        {
            set
            {
                minObjHeight = value;
                // Clamps the value to the range 0..1.
                if (minObjHeight > 1.0)
                {
                    minObjHeight = 1.0f;
                }
                if (minObjHeight < 0.0)
                {
                    minObjHeight = 0.0f;
                }
            }
            get => minObjHeight;
        }

        /// <summary>
        /// Noise level (in relative coordinates 0..1) where 
        /// 1.0 - the entire frame is noise.
        /// </summary>
        public float NoiseLevel
        {
            set
            {
                noiseLevel = value;

                // Clamps the value to the range 0..1.
                if (noiseLevel > 1.0)
                {
                    noiseLevel = 1.0f;
                }

                if (noiseLevel < 0.0)
                {
                    noiseLevel = 0.0f;
                }
            }
            get => noiseLevel;
        }

        public Guid ZoneId { get; private set; }

        /// <summary>
        /// Full-frame zone with noise level 0.3, zero minimum sizes and a new id.
        /// </summary>
        public MDZone()
        {
            SetMapToFullFrame();
            SetStandartParameters();
            ZoneId = Guid.NewGuid();
        }

        /// <summary>
        /// Setters are used on purpose so the arguments get clamped. Unlike the default
        /// constructor, noise is not preset to 0.3.
        /// </summary>
        public MDZone(float noiseLevel, float minObjWidth, float minObjHeight)
        {
            SetMapToFullFrame();
            NoiseLevel = noiseLevel;
            MinObjWidth = minObjWidth;
            MinObjHeight = minObjHeight;
            ZoneId = Guid.NewGuid();
        }

        /// <summary>
        /// The map is kept by reference, so later changes by the caller are seen by this zone.
        /// </summary>
        public MDZone(byte[,] map, float noiseLevel, float minObjWidth, float minObjHeight, Guid zoneId)
        {
            Map = map;
            NoiseLevel = noiseLevel;
            MinObjWidth = minObjWidth;
            MinObjHeight = minObjHeight;
            ZoneId = zoneId;
        }
        
        /// <summary>
        /// Sets all the cells of the zone grid to zero.
        /// </summary>
        public void ClearMap()
        {
            for (int j = 0; j < mapHeight; j++)
            {
                for (int i = 0; i < mapWidth; i++)
                {
                    map[j,i] = 0;
                }
            }
            // The pixel map built from the old cells is rebuilt by the next InitPixelMap.
            pixelMapWidth = 0;
        }

        /// <summary>
        /// Sets all the cells of the zone grid to one. 
        /// </summary>
        public unsafe void FillMap()
        {
            // Writes every cell in row-major order. An empty map makes map[0, 0] throw.
            fixed (byte* ptr = &map[0, 0])
            {
                byte* p = ptr;
                int totalSize = mapHeight * mapWidth;
                for (int j = totalSize; j > 0; j--)
                {
                    *p = 1;
                    p++;
                }
            }
            // The pixel map built from the old cells is rebuilt by the next InitPixelMap.
            pixelMapWidth = 0;
        }

        
        private void SetStandartParameters()
        {
            minObjWidth = 0;
            minObjHeight = 0;
            noiseLevel = 0.3f;
        }

        /// <summary>
        /// The zone occupies the entire video frame.
        /// </summary>
        private void SetMapToFullFrame()
        {
            // A 1x1 map set to one covers the entire frame at any resolution.
            Map = new byte[1,1];
            FillMap();
        }

        /// <summary>
        /// Calculates a Pixel map of the zone depending on the provided video size in pixels.
        /// </summary>
        /// <param name="pixelsWidth">Video width in pixels.</param>
        /// <param name="pixelsHeight">Video height in pixels.</param>
        public unsafe void InitPixelMap(int pixelsWidth, int pixelsHeight)
        {
            // checking if we already have generated Pixel map of the specified size.
            if (pixelsWidth == pixelMapWidth && pixelsHeight == pixelMapHeight)
            {
                return; // exit if it is the same size, because we don't have to regenerate it.
            }

            // generate new pixel map with provided sizes and save them for future comparison.
            pixelMap = new byte[pixelsHeight,pixelsWidth];
            pixelMapWidth = pixelsWidth;
            pixelMapHeight = pixelsHeight;

            int i, j, endI, startI, endJ, startJ, k, n;

            // Both arrays are pinned, so the pointer walk matches the row-major layout of [height,
            // width].
            fixed (byte* pMap = &map[0, 0], pPixelMap = &pixelMap[0,0])
            {
                byte* p1 = pMap;

                for (j = 0; j < mapHeight; j++)
                {
                    for (i = 0; i < mapWidth; i++)
                    {
                        if (*p1 == 1)
                        {
                            // determine rectangle in pixel map that corresponds to current Map cell
                            startI = (int) Math.Floor(((double) pixelMapWidth * i) / (double) mapWidth);
                            endI = (int) Math.Ceiling(((double) pixelMapWidth * (i + 1)) / (double) mapWidth);
                            startJ = (int) Math.Floor(((double) pixelMapHeight * j) / (double) mapHeight);
                            endJ = (int) Math.Ceiling(((double) pixelMapHeight * (j + 1)) / (double) mapHeight);

                            // pointer to the first row of the rectangle in the pixel map
                            k = startJ;
                            byte* p2 = pPixelMap + startJ * pixelMapWidth;
                            while (k < endJ)
                            {
                                for (n = startI; n < endI; n++)
                                {
                                    *(p2 + n) = 1;
                                }
                                k++;
                                p2 += pixelMapWidth; // move to next row
                            }
                        }
                        // Only cells equal to one mark pixels; any other value counts as
                        // background.
                        p1++;
                    }
                }
            }
        }
    }
}
