/*
 * Defines three timed events that add themselves to AppMain.EM.EventList and are polled through
 * EventUpdate against the game clock AppMain.SecondsCountUp. When the clock reaches WhenDoIFire,
 * each calls Trigger and returns true. The missile and countdown constructors do not register if
 * an event with the same EventID is already listed. The missile event spawns one missile with a
 * particle trail. The countdown event prints and sounds a count, then switches the player into
 * adrenalin mode.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = System.Math;

namespace Thrustr
{ //EVENT_FIRE_MISSILE
	public class MissileFireEvent : Event
	{  	DObjects WhoFiresMe;
		public	MissileFireEvent(int time,DObjects WhoFired){
			WhoFiresMe=WhoFired;
    		// The shooter is stored before this check, but a duplicate returns here with no fire
    		// time and no list entry, so it is never updated.
    		if(AppMain.EM.EventList.Find((Event ev) => { return ev.EventID == Defs.EventTypes.EVENT_FIRE_MISSILE; }) != null) return;			
			WhenDoIFire=AppMain.SecondsCountUp+time;       
			EventID = Defs.EventTypes.EVENT_FIRE_MISSILE;
			AppMain.EM.EventList.Add(this);					
		}
		public override void Trigger()
		{   DObjects myMissile;
			FileUnit newuint; 
            
			// Only one missile may exist: while AppMain.theMissile is set, a trigger spawns
			// nothing.
			if (AppMain.theMissile != null) return;
			if (WhoFiresMe == null) return;
			newuint = new FileUnit();
			newuint.Xpos = (int)WhoFiresMe.position.X;
			newuint.Ypos = (int)WhoFiresMe.position.Y;;
			newuint.GraphicIndex = 139;
			newuint.Rotation = 0;
			newuint.Layer = 0;
			newuint.Scale = 1;
			newuint.Count = 50; 
			AppMain.theMissile = Level.DM.Init(newuint);
			AppMain.theMissile.Invisible=false;
			AppMain.theMissile.AmIAMissile = true;			
			newuint = null;
			// The trail is attached to the first managed block flagged AmIAMissile. That block is
			// found by searching the list, not taken from the object returned above.
			myMissile=AppMain.ManagedBlocks.Find ((DObjects DO)=>{ return (DO.AmIAMissile);});
			
			// laser particles
			myMissile.pfire_node = new Particles (100);
			myMissile.pfire = myMissile.pfire_node.ParticleSystem;
			myMissile.pfire.TextureInfo = new TextureInfo(new Texture2D("/Application/Data/particle.png", false));
			myMissile.pfire.Emit.VelocityVar.X =45f;
			myMissile.pfire.Emit.VelocityVar.Y =45f;
			myMissile.pfire.Emit.AngularMomentun = -1f;
			myMissile.pfire.Emit.AngularVelocity = 5f;			
			myMissile.pfire.Emit.LifeSpan = 0.6f;
			myMissile.pfire.Emit.WaitTime = 0.005f;
			float s=0.25f;			
			myMissile.pfire_node.Position = new Vector2(0,-s);

			myMissile.pfire.Emit.PositionVar.X =4.0f;
			myMissile.pfire.Emit.PositionVar.Y = 4.0f;
			
			myMissile.pfire.Emit.ColorStart = Defs.PARTICLE_COLOURS_START;
			myMissile.pfire.Emit.ColorStartVar = new Vector4(0.2f, 0.2f,0f,0.000f);
			myMissile.pfire.Emit.ColorEnd = Defs.PARTICLE_COLOURS_END;
			myMissile.pfire.Emit.ColorEndVar = new Vector4(0.2f, 0.0f,0.0f,0);			
			// 64 × 0.02625 gives a start scale of 1.68.
			myMissile.pfire.Emit.ScaleStart = 64.0f*0.02625f;
			myMissile.pfire.Emit.ScaleStartRelVar = 0.40f;
			myMissile.pfire.Emit.ScaleEnd = 24.0f;
			myMissile.pfire.Emit.ScaleEndRelVar = 1.2f;
			myMissile.pfire.Simulation.Fade=0.3f;
			myMissile.pfire.Simulation.BrownianScale=10.3f;		
				// Runs on every tick for the life of the node. While paused, the emitter is moved
				// far off screen; otherwise it sits at (0, -0.25) relative to its parent.
				myMissile.pfire_node.Schedule((dt) =>
		    		{
					   if (AppMain.PauseStatus)
					   {
						myMissile.pfire_node.Position= new Vector2(50000f,50000f);
					   }
					   else
						myMissile.pfire_node.Position= new Vector2(0,-s);
						// Only the assignment above belongs to the else, so the lines from here
						// run on every tick, paused or not.
						float InvStep =10.0f-Defs.RANDOM_RANGE(20.0f);
						float Angle = myMissile.rotation.Y;
						// Particles are sent opposite the missile's heading at speed 400. An angle
						// of 0 gives a velocity of (-400, 0), and an angle of 90 gives (0, -400).
						myMissile.pfire.Emit.Velocity.Y = (float)Math.Sin(Defs.DEGREES_TO_RADIANS(Angle)) * -400.0f;
					    myMissile.pfire.Emit.Velocity.X =  (float)Math.Cos(Defs.DEGREES_TO_RADIANS(Angle)) * -400.0f;
					    myMissile.pfire.Emit.ColorStart = Colors.Red;
						myMissile.pfire.Emit.ScaleEnd =24.0f;
						// Both transforms are refreshed each tick from the node's world transform,
						// so particles spawn where the missile is now.
						myMissile.pfire.Emit.Transform = myMissile.pfire_node.GetWorldTransform();
						myMissile.pfire.Emit.TransformForVelocityEstimate = myMissile.pfire_node.GetWorldTransform();
						myMissile.pfire.RenderTransform = Director.Instance.CurrentScene.GetWorldTransform();
						
			});
		}
		public override bool EventUpdate()
        {
            if (AppMain.SecondsCountUp < WhenDoIFire) return false;
			else
			{ 
			  Trigger();
			  // The shooter's MF reference is cleared only after the missile has been triggered.
			  if(WhoFiresMe!=null)
                WhoFiresMe.MF=null;
			  return true;
           }
        }
	}
	public class COMBOEvent : Event
	{
		Vector2 ComboPos;
		int Combotime = 5;
		/// <summary>
		/// Duplicates are allowed here, unlike in the other two events, and ComboPos keeps the
		/// given position with Y raised by 32.
		/// </summary>
		public COMBOEvent(int Time,Vector2 Position){
			ComboPos = Position;
			ComboPos.Y+=32;
			Combotime=Time;
			// A dead player leaves the event unregistered and ComboAllowed unchanged, so each
			// increment is matched by the decrement made when the event fires.
			if(AppMain.thePlayer.dead) return;
			WhenDoIFire=AppMain.SecondsCountUp+Time;       
			EventID = Defs.EventTypes.EVENT_COMBO;
			AppMain.EM.EventList.Add(this);	
			ComboAllowed++;
		}
		public override bool EventUpdate()
        {
			// Combotime counts update calls and does not affect when the event fires.
			Combotime--;
			if(AppMain.SecondsCountUp >= WhenDoIFire)
			{
			  Trigger();
			  ComboAllowed--;
			 return true;
           }
		   return false;
		}
	}			
	public class CountDownEvents : Event
	{
		int step = 3;
		
		public	CountDownEvents(int Time){
    		if(AppMain.EM.EventList.Find((Event ev) => { return ev.EventID == Defs.EventTypes.EVENT_COUNTDOWN; }) != null) return;			
			WhenDoIFire=AppMain.SecondsCountUp+Time;       
			EventID = Defs.EventTypes.EVENT_COUNTDOWN;
			AppMain.EM.EventList.Add(this);	
		}

		public override bool EventUpdate()
        {
		   // Each call advances one step from 3. Call one shows "3", plays sound 8, sets step to 2
		   // and moves the deadline 2 later. Call two shows "2" and moves it 1 later. Call three
		   // shows "1" and adds 0. Call four shows "0" and moves it 1 earlier. After that nothing
		   // is printed, and the deadline is pulled earlier by a growing amount until the clock
		   // passes it.
		   if(step>=0)
 		   AppMain.Font.print(AppMain.nCamera.Center.X,AppMain.nCamera.Center.Y, step.ToString(), 1.5f, -1, false, 600,0,0.005f,0.008f, 1.0f, RenderSystem.Font.Centered);
		   AppMain.soundPlayer.Play(step+5,1.0f,false);
		   step--;
		   WhenDoIFire+=step;
            if (AppMain.SecondsCountUp > WhenDoIFire) 
			{
			  Trigger();
			  return true;
            } else {
			   // These checks see the decremented step: the first call releases the held fire
			   // particles, and the second sets the screen shake.
			   if(step==2)
			     AppMain.fire_node.mParticleSystem.HoldThem=false;
               if(step == 1)
				AppMain.shaketime=100;
			   return false;
			   }
        }
		/// <summary>
		/// Ends the countdown and launch phases and puts the player into adrenalin mode.
		/// </summary>
		public override void Trigger()
		{
			AppMain.CountDown=false;
			AppMain.Launching =false;
			AppMain.thePlayer.AdrenalinMode=true;
			return; // thats it
		}
	}
}
