using System.Collections.Generic;

namespace Thrustr
{
	public class EventManager
	{
		public List<Event> EventList = new List<Event>();

		// Set to make the radio chatter speak at once.
		public bool OverRideSound = false;

		// Runs every event once; those that are done leave the list.
		public void Update()
		{
			foreach (Event Ev in EventList.ToArray())
			{
				if (Ev.EventUpdate())
					EventList.Remove(Ev);
			}
		}
	}
}
