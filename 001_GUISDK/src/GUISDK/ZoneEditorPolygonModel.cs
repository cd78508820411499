/*
 * Keeps the editable list of polygon zones, creating new zones through a factory and reporting
 * each addition or removal through callbacks that receive the resulting zone count. Initialize
 * must run first because it sets the factory and list every other member reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace GUISDK
{
    public class ZoneEditorPolygonModel
	{
		public Action<int, ZonePolygon> AddNewZoneAction;
		public Action<int, Guid> DeleteZoneAction;
		public List<ZonePolygon> Zones;
		private Plugins.ZoneEditorPolygon.IZonePolygonFactory _zonePolygonFactory;

		/// <summary>
		/// A null Zones makes the lifted comparison false, so nothing can be added.
		/// </summary>
		public bool CanAddToCollection => CountOfFullCollection > Zones?.Count;
		public bool CanDeleteFromCollection => Zones?.Count > 1;
		public int CountOfFullCollection { get; set; }

		public void Initialize(ObservableCollection<ZonePolygon> zoneCollection,
			Plugins.ZoneEditorPolygon.IZonePolygonFactory zonePolygonFactory)
		{
			_zonePolygonFactory = zonePolygonFactory;
			if (zoneCollection.Count == 0)
			{
				ZonePolygon newZone = _zonePolygonFactory.CreateZonePolygon(0);
				Zones = new List<ZonePolygon>() { newZone };
				// An empty input is seeded with one zone at index 0.
				OnAddNewZoneAction(Zones.Count, newZone);

				return;
			}

			// ToList copies, so later edits to Zones never reach the observable collection.
			Zones = zoneCollection.ToList();
		}

		public void AddNewZone(ZonePolygon selectedZone)
		{
			// The factory gets the current count as the new index: with two zones it receives 2,
			// and the callback reports 3.
			ZonePolygon newZone = _zonePolygonFactory.CreateZonePolygon(Zones.Count);
			Zones.Add(newZone);
			OnAddNewZoneAction(Zones.Count, newZone);
		}

		public void UpdateZone(int index, Point[] points)
		{
			if ((index < 0) || (index > Zones.Count - 1))
				return;

			Zones[index].Points = points;
		}

		public Point[] GetZonePoints(int index)
		{
			if ((index < 0) || (index > Zones.Count - 1))
				return null;

			return Zones[index].Points;
		}

		public void DeleteZone(int index)
		{
			Guid delZoneGuid = Zones[index].Id;
			Zones.RemoveAt(index);
			OnDeleteZoneAction(Zones.Count, delZoneGuid);
		}

		public Guid GetGuidByIndexInList(int index)
		{
			return Zones[index].Id;
		}

		private void OnAddNewZoneAction(int newCount, ZonePolygon newZoneBase)
		{
			AddNewZoneAction?.Invoke(newCount, newZoneBase);
		}

		private void OnDeleteZoneAction(int newCount, Guid delZoneGuid)
		{
			DeleteZoneAction?.Invoke(newCount, delZoneGuid);
		}
	}
}
