/*
 * Tests the polygon zone editor model, the arrow geometry helper and the interactive size setter
 * view model. The model is given a zone collection and the factory at the bottom, and it reports
 * additions and deletions through callbacks with the new zone count. Because the factory puts
 * zonesCount into the x of the first point, tests can see which count the model passed when it
 * created a zone. The arrow tests trace exact coordinates, and the size test records every size
 * the view model announces.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using GUISDK;
using GUISDK.Plugins.InteractiveSizeSetter;
using GUISDK.Plugins.Tracking;
using GUISDK.Plugins.ZoneEditorPolygon;
using Xunit;

namespace SdkTests
{
    public class DrawingControlsTests
    {
        [Fact]
        public void PolygonModelStartsWithOneDefaultZone()
        {
            var model = new ZoneEditorPolygonModel();
            var added = new List<int>();
            model.AddNewZoneAction = (count, zone) => added.Add(count);

            // An empty collection makes the model create one zone at once: the callback gets count
            // 1, and the first point (0, 0) shows the factory was called with 0.
            model.Initialize(new ObservableCollection<ZonePolygon>(), new ZoneFactory());

            Assert.Equal(new[] { 1 }, added);
            Assert.Equal(new Point(0, 0), Assert.Single(model.Zones).Points[0]);
            // A single zone cannot be deleted.
            Assert.False(model.CanDeleteFromCollection);
        }

        [Fact]
        public void PolygonModelAddsUpdatesAndDeletesZones()
        {
            // The limit of 3 is why the model reports it cannot add after the third zone.
            var model = new ZoneEditorPolygonModel { CountOfFullCollection = 3 };
            var events = new List<string>();
            model.AddNewZoneAction = (count, zone) => events.Add("add " + count);
            model.DeleteZoneAction = (count, id) => events.Add("delete " + count + " " + id);
            var first = new ZonePolygon(Guid.NewGuid(), new Point[0]);
            // Starting with one zone adds nothing, so the first recorded event is the "add 2" from
            // the next line.
            model.Initialize(new ObservableCollection<ZonePolygon> { first }, new ZoneFactory());

            model.AddNewZone(first);
            model.UpdateZone(1, new[] { new Point(1, 2), new Point(3, 4) });
            // Index 5 does not exist; the call must be ignored without throwing.
            model.UpdateZone(5, new[] { new Point(9, 9) });
            var secondId = model.GetGuidByIndexInList(1);
            model.AddNewZone(first);
            var fullAfterThree = !model.CanAddToCollection;
            // Removes the zone added first, leaving two zones; the callback gets count 2 and the
            // removed zone's id.
            model.DeleteZone(1);

            Assert.True(fullAfterThree);
            Assert.Equal(new[] { "add 2", "delete 2 " + secondId }, new[] { events[0], events[2] });
            // Index 1 now holds the zone added second, which the factory made with count 2, hence
            // (2, 0); the points written by UpdateZone were on the removed zone.
            Assert.Equal(new Point(2, 0), model.GetZonePoints(1)[0]);
            Assert.Null(model.GetZonePoints(2));
            Assert.Same(first, model.Zones[0]);
        }

        [Fact]
        public void ArrowIsPerpendicularToTheSegmentAndPointsByDirection()
        {
            Point main1 = new Point(), main2 = new Point(), branch1P1 = new Point(), branch1P2 = new Point(), branch2P1 = new Point(), branch2P2 = new Point();

            // The segment runs from (100, 50) to (0, 50) with midpoint (50, 50); the main line is
            // perpendicular to it, 60 long, from (50, 20) to (50, 80), and both branches start at
            // its tip.
            DrawArrowHelper.GetArrowCrd(true, 100, 50, 0, 50, ref main1, ref main2, ref branch1P1, ref branch1P2, ref branch2P1, ref branch2P2);

            Assert.Equal(new Point(50, 20), main1);
            Assert.Equal(new Point(50, 80), main2);
            Assert.Equal(main2, branch1P1);
            Assert.Equal(main2, branch2P1);
            Assert.Equal(new Point(44, 66), branch1P2);
            // The second branch is 15 long at angle 1.5π + π/8 from the tip, checked to six
            // decimal places.
            Assert.Equal(50 + 15 * Math.Cos(1.5 * Math.PI + Math.PI / 8), branch2P2.X, 6);
            Assert.Equal(80 + 15 * Math.Sin(1.5 * Math.PI + Math.PI / 8), branch2P2.Y, 6);

            // With the flag false, the tip moves to the other end, (50, 20).
            DrawArrowHelper.GetArrowCrd(false, 100, 50, 0, 50, ref main1, ref main2, ref branch1P1, ref branch1P2, ref branch2P1, ref branch2P2);
            Assert.Equal(new Point(50, 20), main2);
        }

        [Fact]
        public void ArrowOfAZeroSegmentLeavesThePointsAlone()
        {
            Point main1 = new Point(7, 7), main2 = new Point(), branch1P1 = new Point(), branch1P2 = new Point(), branch2P1 = new Point(), branch2P2 = new Point();

            // Both ends are (5, 5), so no direction exists and all output points keep their prior
            // values.
            DrawArrowHelper.GetArrowCrd(true, 5, 5, 5, 5, ref main1, ref main2, ref branch1P1, ref branch1P2, ref branch2P1, ref branch2P2);

            Assert.Equal(new Point(7, 7), main1);
            Assert.Equal(new Point(), branch1P2);
        }

        [Fact]
        public void SizeSetterKeepsTheSizeWithinItsLimits()
        {
            // Trace: width 2 is held to 1, giving (1, 0.5); a minimum height of 0.6 raises the
            // height, giving (1, 0.6); a maximum width of 0.8 lowers the width, giving (0.8, 0.6);
            // setting height 0.6 again changes nothing, so no fourth size is announced.
            var viewModel = new InteractiveSizeSetterViewModel(null, new Size(0.5, 0.5));
            var sizes = new List<Size>();
            viewModel.SetSizeInteractiveAction += sizes.Add;

            viewModel.ObjWidth = 2;
            viewModel.MinObjHeight = 0.6;
            viewModel.MaxObjWidth = 0.8;
            viewModel.ObjHeight = 0.6;

            Assert.Equal(new[] { new Size(1, 0.5), new Size(1, 0.6), new Size(0.8, 0.6) }, sizes);
            Assert.Equal(0.8, viewModel.ObjWidth);
        }

        private class ZoneFactory : IZonePolygonFactory
        {
            public ZonePolygon CreateZonePolygon(int zonesCount)
            {
                return new ZonePolygon(Guid.NewGuid(), new[] { new Point(zonesCount, 0) });
            }
        }
    }
}
