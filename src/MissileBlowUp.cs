namespace Thrustr
{
	/// <summary>
	/// The fuse lit when the flame touches the missile: after its time the missile explodes.
	/// </summary>
	public class MissileBlowUp : Event
	{
		public MissileBlowUp(int Time)
		{
			// Only one fuse burns at a time.
			if (AppMain.EM.EventList.Exists(Ev => Ev.EventID == Defs.EventTypes.EVENT_MISSILE_FUSE)) return;
			WhenDoIFire = AppMain.SecondsCountUp + Time;
			EventID = Defs.EventTypes.EVENT_MISSILE_FUSE;
			AppMain.EM.EventList.Add(this);
		}

		public override void Trigger()
		{
			if (AppMain.theMissile != null && !AppMain.theMissile.Dead)
				AppMain.theMissile.ExplodeMissile();
		}
	}
}
