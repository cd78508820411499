/*
 * Unit tests for the analysis types: how a zone map is scaled into a pixel map, how zone
 * parameters are clamped, how a detector reports zone changes, the copy constructors of motion
 * maps and backgrounds, and how search-index data is framed. Rows turns a byte map into a short
 * string, so a whole map fits in one assertion. CountingDetector counts zone-change calls.
 * TestIndex lets a test choose what the index routines return or make them throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Analysis;
using Xunit;

namespace SdkTests
{
    public class AnalysisTests
    {
        /// <summary>
        /// Writes a map row by row, with the digits of a row joined and rows split by '/', so
        /// {{0,1},{1,0}} becomes "01/10"; GetLength(0) is the row count.
        /// </summary>
        private static string Rows(byte[,] map)
        {
            return string.Join("/", Enumerable.Range(0, map.GetLength(0))
                .Select(row => string.Concat(Enumerable.Range(0, map.GetLength(1)).Select(column => map[row, column]))));
        }

        [Fact]
        public void ZonePixelMapFollowsTheZoneMap()
        {
            var zone = new MDZone();
            zone.InitPixelMap(4, 2);
            // A new zone is expected to give a pixel map of all ones.
            Assert.Equal("1111/1111", Rows(zone.pixelMap));

            zone.Map = new byte[,] { { 0, 1 } };
            zone.InitPixelMap(4, 2);
            // A 1x2 map scaled to 4 wide and 2 high: each map cell covers two columns and both
            // rows, so only the right half is 1.
            Assert.Equal("0011/0011", Rows(zone.pixelMap));

            zone.Map = new byte[,] { { 1, 0, 0 }, { 0, 0, 2 } };
            zone.InitPixelMap(3, 4);
            // InitPixelMap takes width then height, here 3 columns and 4 rows, so each of the two
            // map rows covers two pixel rows; the cell holding 2 gives 0, so only 1 marks a zone
            // pixel.
            Assert.Equal("100/100/000/000", Rows(zone.pixelMap));

            zone.FillMap();
            zone.InitPixelMap(3, 4);
            // The expected pixel maps show that FillMap sets every map cell to 1 and ClearMap sets
            // every cell to 0.
            Assert.Equal("111/111/111/111", Rows(zone.pixelMap));
            zone.ClearMap();
            zone.InitPixelMap(3, 4);
            Assert.Equal("000/000/000/000", Rows(zone.pixelMap));
        }

        [Fact]
        public void ZoneClampsItsParametersAndFillsAndClearsItsMap()
        {
            var zone = new MDZone(new byte[2, 3], 1.5f, -0.5f, 0.25f, Guid.Empty);

            // The test expects a noise level of 1.5 to be clamped to 1 and a minimum width of -0.5
            // to be clamped to 0, while 0.25 is kept; MapWidth is the second dimension of the 2x3
            // map.
            Assert.Equal(1.0f, zone.NoiseLevel);
            Assert.Equal(0.0f, zone.MinObjWidth);
            Assert.Equal(0.25f, zone.MinObjHeight);
            Assert.Equal(3, zone.MapWidth);
            zone.FillMap();
            Assert.Equal("111/111", Rows(zone.Map));
            zone.ClearMap();
            Assert.Equal("000/000", Rows(zone.Map));
            Assert.Equal(0.3f, new MDZone().NoiseLevel);
        }

        [Fact]
        public void DetectorAddsZonesAndReportsEachChange()
        {
            var detector = new CountingDetector();

            detector.AddFullFrameZone();
            detector.AddFullFrameZone(2f, 0.5f);
            detector.AddZone(new MDZone());

            // Each of the three additions is expected to call OnZonesChanged once.
            Assert.Equal(3, detector.Changes);
            Assert.Equal(0f, detector.Zones[1].NoiseLevel);
            Assert.Equal(1f, detector.Zones[1].MinObjWidth);
        }

        [Fact]
        public void MotionMapCopySharesNoData()
        {
            var objects = new List<MotionObject> { new MotionObject(), new MotionObject() };
            var source = new MotionMap(new short[,] { { 0, 1, 2 }, { 0, 0, 2 } }, objects);

            var copy = new MotionMap(source);
            // Changed after the copy is made, so the assertions below show that the copy holds its
            // own array.
            source.motionObjectMap[0, 1] = 0;

            // The object map has 2 rows of 3 cells, so Width counts columns and Height counts
            // rows.
            Assert.Equal(3, copy.Width);
            Assert.Equal(2, copy.Height);
            Assert.Equal(new short[,] { { 0, 1, 2 }, { 0, 0, 2 } }, copy.motionObjectMap);
            Assert.Equal(2, copy.MotionObjectsCount);
            // MotionObject does not override Equals, so Contains compares references: no copied
            // object may be one of the source's instances.
            Assert.DoesNotContain(copy.motionObjects, objects.Contains);
            Assert.True(copy.MotionExists);
        }

        [Fact]
        public void BackgroundCopyCopiesTheFrame()
        {
            var source = new BackgroundImage
            {
                Background = new ImageData { Width = 2, Height = 1, Stride = 6, Data = new byte[] { 1, 2, 3, 4, 5, 6 } },
                IsBackground = new[] { true, false }
            };

            var copy = new BackgroundImage(source);
            // Both the pixel buffer and the IsBackground array of the source change after copying,
            // and the copy must keep the old values.
            source.Background.Data[0] = 9;
            source.IsBackground[0] = false;

            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, copy.Background.Data);
            Assert.Equal(6, copy.Background.Stride);
            Assert.Equal(new[] { true, false }, copy.IsBackground);
        }

        [Fact]
        public void SearchIndexRoundTripsItsData()
        {
            var data = new TestIndex { Payload = new byte[] { 1, 2, 3 } }.Serialize();
            var index = new TestIndex();

            // Serialize is expected to start with the 16 bytes of FormatId. Deserialize is
            // expected to pass the bytes after them to DeserializeRoutine, which stores {1,2,3} in
            // Payload.
            Assert.Equal(TestIndex.Format.ToByteArray(), data.Take(16));
            Assert.True(index.Deserialize(data));
            Assert.Equal(new byte[] { 1, 2, 3 }, index.Payload);
        }

        [Fact]
        public void SearchIndexRefusesForeignShortOrFailingData()
        {
            var data = new TestIndex { Payload = new byte[] { 1 } }.Serialize();
            // A random id, which will not match Format, followed by one byte of payload.
            var foreign = Guid.NewGuid().ToByteArray().Concat(new byte[] { 1 }).ToArray();

            // Data whose leading id differs from FormatId is refused.
            Assert.False(new TestIndex().Deserialize(foreign));
            // The 16-byte id alone, with no payload after it, is refused too.
            Assert.False(new TestIndex().Deserialize(data.Take(16).ToArray()));
            Assert.False(new TestIndex().Deserialize(null));
            // A throw from DeserializeRoutine is expected to come back as false rather than
            // escape.
            Assert.False(new TestIndex { Fails = true }.Deserialize(data));
            // Serialize is expected to give null, not throw, for an empty payload and when
            // SerializeRoutine throws.
            Assert.Null(new TestIndex { Payload = new byte[0] }.Serialize());
            Assert.Null(new TestIndex { Fails = true }.Serialize());
            Assert.Null(new TestIndex { FormatOverride = Guid.Empty, Payload = new byte[] { 1 } }.Serialize());
        }

        private class CountingDetector : MotionDetector
        {
            /// <summary>
            /// Number of OnZonesChanged calls, checked by DetectorAddsZonesAndReportsEachChange.
            /// </summary>
            public int Changes;

            protected override void OnZonesChanged()
            {
                Changes++;
            }
        }

        private class TestIndex : MotionObjectIndex
        {
            public static readonly Guid Format = new Guid("0E7B3C51-3D7A-4C36-9F0F-5A3C0D7E1B22");
            /// <summary>
            /// Returned as FormatId, so a test can set an id other than Format.
            /// </summary>
            public Guid FormatOverride = Format;
            /// <summary>
            /// SerializeRoutine returns this array, and DeserializeRoutine stores here the bytes it
            /// is given.
            /// </summary>
            public byte[] Payload;
            /// <summary>
            /// When set, both routines throw InvalidOperationException.
            /// </summary>
            public bool Fails;

            public override Guid FormatId => FormatOverride;

            protected override bool DeserializeRoutine(byte[] indexData)
            {
                if (Fails)
                {
                    throw new InvalidOperationException();
                }
                Payload = indexData;
                return true;
            }

            protected override byte[] SerializeRoutine()
            {
                if (Fails)
                {
                    throw new InvalidOperationException();
                }
                return Payload;
            }

            public override int CountPatternMatches(object searchParams, out float avgDist)
            {
                avgDist = 0;
                return 0;
            }

            public override PossibleClasses GetObjectClass()
            {
                return default(PossibleClasses);
            }

            public override int GetObjectSubClass()
            {
                return 0;
            }
        }
    }
}
