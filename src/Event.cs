namespace Thrustr
{
	/// <summary>
	/// Something that happens once the game clock, SecondsCountUp, reaches WhenDoIFire.
	/// </summary>
	public class Event
	{
		public int EventID;
		public int WhenDoIFire;

		// How many combos are running.
		public static int ComboAllowed = 0;

		// Returns true once the event is done and can leave the list.
		public virtual bool EventUpdate()
		{
			if (AppMain.SecondsCountUp < WhenDoIFire)
				return false;
			Trigger();
			return true;
		}

		public virtual void Trigger()
		{
		}
	}
}
