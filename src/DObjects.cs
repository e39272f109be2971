using System;
using System.Diagnostics;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;
using System.Runtime.InteropServices;
using Math = System.Math;

namespace Thrustr
{
	public class DObjects : Objects
	{
		#region Variables
		
		// Switch this on to stop this piece 
		// being added to a VBO buffer
		public bool DontFade = false;

		// Requirements for this object
		public ReferenceBuffers MyBuffer;
		public ReferenceTextures MyTextures;
		public int pixelsKilled = 0;
		public int MyGraphicIndex = -1;
		public int CountIndex = 0;
		
		public int DeadTimer = 0;		

		private int ActualPixels;
		
		private SpriteUV sprite2 = null;
				
		// Private Stuff
		private float floatAngle = 0.0f;
		private float floatScale = 3.1f;
		public int IDofMyVbuffer = -1;
		public bool NeedUpdate = false;
		public bool Creating = false;
		public bool RemoveBuffers = false;
		public bool Dead = false;
		
		public float ExplosionX = 0;
		public float ExplosionY = 0;		
		
		public const float twoPi = 6.2831855f;

		public float RangeSq;
		public float hyp;
		public float hypSq;
		
		public float RequestedScale = 0;
		public float ScaleFactor;
		
		public bool Damaged = false;
		
		public bool NoBuffersNeeded = false;
		
		public ParticleSystem pfire = null;
		public Particles pfire_node = null;
		public Particles pfire_node2 = null;
		public Particles pfire_node3 = null;
		
		public MissileFireEvent MF = null;
		
		public bool AmIAMonster = false;
		public bool AmIAMissile = false;
		
		private float wibble = 0.0f;
		private bool wibbledir = true;
		
		public static Objects Missile = new Objects(ref AppMain.scene,"/Application/Data/Assets/enemy_missile.png",false);
		
		public static int soundDelay = 10;
		#endregion

		// Constructor
		public DObjects ():base()
		{ }
		
		
		
		public static void SetPanicLevel(int LevelWanted)
		{
			// Setting the same level again must not reset TimeInThisPanicMode.
			if(AppMain.StateOfPanic == LevelWanted)
				return;		
						
			// Marks the sound manager to switch to the new panic state.
			AppMain.EM.OverRideSound = true;
			AppMain.StateOfPanic = LevelWanted;
			AppMain.TimeInThisPanicMode = 0;
		}

		// Kill me, and all memory associated with my bits
		public void KillMe()
		{
				
			// 0000000 Remove Buffer Registration 
			if(MyBuffer != null)
			{
				// Releases the buffer registration before the references are cleared below.
				MyBuffer.KillMe();
			}
			
			if(pfire != null)
			{
				if(sprite != null && sprite2 == null) 
				{
					sprite.RemoveChild(pfire_node,true);	
				}
				else if(sprite2 != null)
				{
					sprite2.RemoveChild(pfire_node,true);	
					AppMain.scene.RemoveChild(sprite2,false);
				}
				
				// The particle texture is shared with sprite2, so it is freed here through pfire.
				pfire.Dispose();
				pfire.TextureInfo.Dispose();
				pfire_node.Dispose();					
			}
			
			// Remove Texture Map
			sprite = null;
			sprite2 = null;
			
			if(texture != null)
			{
				 // Drops the shared pixel data before freeing the texture built from it.
				 MyTextures.TheData = null;
				 texture.Dispose();
			}
			
			texture = null;
		
			if(texture_info != null)
				 texture_info.Dispose();
			
			texture_info = null;
			
			// Remove references to handled items	
			MyBuffer = null;
			MyTextures = null;
		}
		
		
		// Call to release Scaling control
		public void HandleScale()
		{
			// Exact float compare; scale has to be set to exactly 0.01f for this to fire.
			if(scale == 0.01f)
				RemoveBuffers = true;
				
			// A RequestedScale of 0 means scaling is not being driven, so scale is left as it is.
			if(RequestedScale == 0)
				return;
				
			if(RequestedScale > scale)
			{
				// Steps by ScaleFactor per call and clamps, so scale never overshoots the target.
				scale += ScaleFactor;					
				
				if(scale > RequestedScale)
					scale = RequestedScale;
			}
			else if(RequestedScale < scale)
			{
				scale -= ScaleFactor;
		
				if(scale < RequestedScale)
					scale = RequestedScale;
			}
		}


		// Setup Object Parameters
		public void Setup(Scene scene,FileUnit FU)
		{
			position.X = FU.Xpos;
			position.Y = FU.Ypos;	
			rotation.Y = FU.Rotation;
			
			MyGraphicIndex = FU.GraphicIndex;
			ActualPixels = FU.Count;
		}


		// Make self active - (pop in to the scene)
		public void BecomeActive(ref Scene scene, ReferenceTextures RF, ReferenceBuffers RB)
		{
			// Save me scene data reference for later use
			myScene = scene;
		
			// Blocks are deformable only when they own a pixel buffer.
			Deformable = false;
			
			if(!NoBuffersNeeded)
			{
				Deformable = true;
			}
			
			
			// Get the Data !!
			if(Invisible) 
			{
				RemoveBuffers = true;
			}

			MyBuffer = RB;
			TexWidth = RF.TheData.Size.Width;
			TexHeight = RF.TheData.Size.Height;

			// Dead threshold uses pixelCount, so pixel counting restarts each time the block
			// becomes active.
			pixelCount = ActualPixels;
			pixelsKilled = 0;
			
			if (texture != null) 
		    {
				Console.WriteLine(" errm we're writing here and theres a texture ");
				(texture as PixelBuffer).Dispose();
				(texture_info as TextureInfo).Dispose();
		    }
		    
		    if(texture_info != null)
		    {
		    	Console.WriteLine(" errm we're writing here and there is a texture_info");
				(texture as PixelBuffer).Dispose();
				(texture_info as TextureInfo).Dispose();
		    }
		    
		    if(sprite != null)
		    {
				Console.WriteLine(" errm we're writing here and there is a sprite");
		    }
		    
		    texture = new Texture2D(TexWidth, TexHeight, false, PixelFormat.Rgba);
		    texture_info = new TextureInfo(texture);
		    		    
		    // The buffer gets its own byte copy of the image; hits edit this copy, and the copy is
		    // what gets uploaded.
		    MyBuffer.ManagedVbuffer = RF.TheData.ToBuffer();				
			
			// floatAngle increases on each activation, so the bob phase differs per activation.
			float sine = (float)Math.Sin(Defs.DEGREES_TO_RADIANS(floatAngle++)) * floatScale; 			
			Vector2 ofststeps = new Vector2(0, sine);
			
			if(Invisible == true)
			{
				return ;
			}
			
			sprite = new SpriteUV();
			sprite.TextureInfo = texture_info;
			
			// Setup Scales
			sprite.Quad.S = (Vector2)texture_info.TextureSizef * scale;
		    AlphaValue = sprite.Color.A;
		    sprite.Position = position + ofststeps;
        	sprite.CenterSprite();
        	
        	if(AmIAMissile)
        	{
				SetupMissileTrail();
				// The trail is a child of the sprite, so it moves and rotates with the missile.
				sprite.AddChild(pfire_node);
        	}
        	
        	// Add myself to the scene
        	scene.AddChild(sprite);
        	
        	// Setup me range!!
			hyp = (int)(Math.Sqrt(TexHeight / 2 * (TexHeight / 2) + 
			TexWidth / 2 * (TexWidth / 2))); 
			
			hypSq = hyp * hyp;
		}


		// Update Me
		public override void Update(bool Pause = false)
		{
			// 00000 Code to handle travelling Wormholes
			// @FLAT Section (No Destructions _ Move Allowed)
			if(AppMain.WormHoleActive)
			{
				Deformable = false;
				RemoveBuffers = true;
				NoBuffersNeeded = true;
			}
			
			
			// If this blocks ain't being displayed, then it dies without pain
			if (Invisible || Pause)
				return;
													
			
			if(Dead == true)
			{
				// DeadTimer counts frames down to 0; the cleanup below runs once, on the frame it
				// reaches 0.
				if(DeadTimer != 0)
				{
					if(--DeadTimer == 0)
					{
						// Remove Sprite and Buffers forever
						if(pfire != null)
						{
							if(sprite2 != null)
							{
								sprite2.RemoveChild(pfire_node,true);
								AppMain.scene.RemoveChild(sprite2,false);
								sprite2.TextureInfo.Texture.Dispose();	
								sprite2.TextureInfo.Dispose();	
								sprite2 = null;				
							}
								
							pfire.Dispose();
							pfire_node.Dispose();
							pfire = null;
							pfire_node = null;
						}
						
						if(sprite != null)
							AppMain.scene.RemoveChild(sprite,true);
						
						sprite = null;
						
						// Set any missile kill flag for map analysis
						// in Level update
						if(AmIAMissile)
						{
							// Raised only when the timer ends, so the level sees a missile kill
							// after the blast has finished.
							AppMain.missileKillFlag = true;
						}
					}
				}
			}			
			else
			{			
				// Cull Sprites here. and Set Texture not to be updated !!!! 
				// SPEEED . 
				if(ManageTextureIfOutOfView() == true)
					return;
					
				if(AmIAMonster == true)
					MonsterAI();
					
				// If I am a missile....
				if(AmIAMissile == true)
					MissileAI();
				
				if (NeedUpdate && MyBuffer != null) 
				{
					// Pushes the edited pixel buffer to the GPU texture; done only when DidItHit
					// changed something.
					sprite.TextureInfo.Texture.SetPixels(0, MyBuffer.ManagedVbuffer);	
	
					// Check to see there needs to be a sound.
					if(Creating == false)
					{
						
						// soundDelay is static, so every block shares one sound cooldown; a break
						// sound plays at most once every 30 to 59 updates.
						if(soundDelay == 0)
						{
							// Picks one of 7 sounds, indexes 9 to 15.
							int index = Defs.RANDOM_RANGE(7) + 9;	
							AppMain.soundPlayer.Play(index,1.0f);	
							soundDelay = Defs.RANDOM_RANGE(30) + 30;
						}

						soundDelay--;
					}
					
					// Creating suppresses the sound for the first upload after a block is built.
					Creating = false;
					NeedUpdate = false;
					
					if(Deformable == false)
					{
						RemoveBuffers = true;
					}
							
					
					// If somehow I should be dead; only a block that can be burnt dies of burning
					if ((Deformable && pixelsKilled >= (pixelCount * 85)/100)
					||
					(AppMain.WormHoleActive== true && NoBuffersNeeded == false))
					{
						// Make this Object Dead !!!
						Dead = true;	
						Deformable = false;
						
						// The "fast kill" reward is granted only once, and only inside the first 3
						// seconds of play.
						if(Stats.GameTimeAlive < 3.0f)
						if(Stats.RewardsGained[4] == false)
						{
							Stats.RewardsGained[4] = true;
							RewardTextBox.PrintGame(2.0f,position,RewardTextBox.RewardText[4,0],RewardTextBox.RewardText[4,1]);
						}
						
						// Create Combo
						Event Ev = new COMBOEvent(Defs.EventTypes.EVENT_COMBO,position);
				
						// Count Kills
						AppMain.TheStats.KilledObject();
						
						// Drop Key in Level somewhere
						if(MyKey != null && AppMain.WormHoleActive == false)
						{
							// Set it up to start loopingsound when appropriate
							MyKey.looping = true;
							MyKey.Distance = Level.DM.GetRange(this);
							
							// Play Fail Sound
							AppMain.soundPlayer.Play(46,0.8f);
							
							// Add PowerUp
							if(Defs.RANDOM_RANGE(100f) < 30.0f)
							{
								AppMain.level.makeIntoPowerUp(this,false);
							}
						}						
						
						// Setup shrinking	
						RequestedScale = 0;
												
						// Create Explosion							
						pfire_node = new Particles(100);
						
						pfire = pfire_node.ParticleSystem;
						
						pfire.TextureInfo = new TextureInfo(new Texture2D("/Application/Data/particle.png", false));
						
						// we'll use this sprite to track & position the explosion
						sprite2 = new SpriteUV(pfire.TextureInfo);
					
						sprite2.Quad.S.X = 0;
						sprite2.Quad.S.Y = 0;
						sprite2.Position = position;
						
						sprite2.CenterSprite();
						
						AppMain.scene.AddChild(sprite2);
						
						// explosion up 
						pfire.Emit.VelocityVar = new Vector2 (45.0f,45.0f);
						pfire.Emit.AngularMomentun = -1f;
    					pfire.Emit.AngularVelocity = 5f;
						
						pfire.Emit.LifeSpan = 3.6f;
						pfire.Emit.WaitTime = 0.001f;
						pfire_node.Position = new Vector2(0,0);

						pfire.Emit.PositionVar = new Vector2(0,0);
						pfire.Emit.ColorStart = Colors.Orange;
						pfire.Emit.ColorStartVar = new Vector4(0, 0, 0, 0);
						pfire.Emit.ColorEnd = Colors.Grey20;
						pfire.Emit.ColorEndVar = new Vector4(0.2f, 0, 0, 0);
						
						pfire.Emit.ScaleStart = 1.3f * scale;
						pfire.Emit.ScaleStartRelVar = 0.2f;
						pfire.Emit.ScaleEnd = 7.6f * scale;
						pfire.Emit.ScaleEndRelVar = 0.2f;
						
						pfire.Simulation.Fade = 0.1f;
						pfire.Simulation.BrownianScale = 10.3f;
						
						pfire.Emit.Velocity.Y = (float)Math.Sin(Defs.DEGREES_TO_RADIANS(1.0f)) * 400.0f;
						pfire.Emit.Velocity.X = (float)Math.Cos(Defs.DEGREES_TO_RADIANS(1.0f)) * 400.0f;

						
						pfire.Emit.Transform = pfire_node.GetWorldTransform();
						pfire.Emit.TransformForVelocityEstimate = pfire_node.GetWorldTransform();	
						
						// we transform the explosion by the Game Scene's world-space transform
						// this is so the explosion appears to be in the correct (world) position
						pfire.RenderTransform = Director.Instance.CurrentScene.GetWorldTransform();
						
						pfire_node.Schedule((float dt) =>
						{
							// The tracking sprite shrinks by 10% a frame; only its position is
							// needed to place the explosion.
							sprite2.Quad.S *= 0.9f;
							sprite2.CenterSprite();
							
							float ang = Defs.RANDOM_RANGE(360.0f);
							// Particles fly out at a random angle at 100 units a second.
							pfire.Emit.Velocity.Y = (float)Math.Sin(Defs.DEGREES_TO_RADIANS(ang)) * (-400.0f / 4);
							pfire.Emit.Velocity.X = (float)Math.Cos(Defs.DEGREES_TO_RADIANS(ang)) * (-400.0f / 4);
							
							pfire.Emit.Transform = pfire_node.GetWorldTransform();
							pfire.Emit.TransformForVelocityEstimate = pfire_node.GetWorldTransform();

							// explosion is in game-world space, so transform with scene's world-transform.
							pfire.RenderTransform = Director.Instance.CurrentScene.GetWorldTransform();						
							
						});
						
						sprite2.AddChild(pfire_node);
						
						// Frames the explosion is kept before the sprite and particles are torn
						// down in the Dead branch.
						DeadTimer = 200;
					}					
				}
				
						
				if(sprite != null)
				{
					// FOR ANIMATION
					// If the blocks are dead then scale downwards		
					if(Dead == true && NoBuffersNeeded == false)
					{
						// Dead blocks shrink by 2% a frame; RequestedScale follows scale so
						// HandleScale does not pull it back up.
						scale = scale * 0.98f;
						RequestedScale = 	scale;
					}
					
					// Handle Scaling
					HandleScale();
					  
					// Handle Block Rotations				
					if (rotationSpeed != 0)
					{
						rotation.Y += rotationSpeed;
	
						if (rotation.Y > 360.0f)
						{
							rotation.Y -= 360.0f;
						}
					}
	
					floatAngle += 1.0f;
					
					float sine = (float)Math.Sin(Defs.DEGREES_TO_RADIANS(floatAngle)) * floatScale; 
								
					// Handle Keys
					if(MyKey != null)
					{
						if(MyKey.dSprite != null)
						MyKey.dSprite.Color = new Vector4(1,1,1,0);
					}
					
					
					Vector2 ofststeps = new Vector2(0, sine);
					
					// 00777 Code to Freez the FIRST!!! bouncing area step ones
					if(AppMain.LevelNumber==0 && this == AppMain.ManagedBlocks[0])
					{
						// The first block of level 0 does not bob.
						ofststeps*=0;
					}
					
					sprite.Position = position + ofststeps;
									
					// Setup scales etc
		        	sprite.Quad.S = (Vector2)texture_info.TextureSizef * scale;
		        	// rotation.Y is kept in degrees and is only wrapped past 360, so a negative
		        	// speed lets it go below 0.
		        	sprite.Quad.R = Vector2.Rotation(Defs.DEGREES_TO_RADIANS(rotation.Y));			
		        	sprite.CenterSprite();
				}
			}
		}
	

		// Check to see if its in the way of me sprite
		public bool DidItHit(float pX, float pY, float scale)
		{	
			// If the block does not need to be deformable no worries state no
			if (Deformable == false || AmIAMonster)
				return false;
				
			
			// The Main Landscape has no sprite
			// could be used to set 'deaground landscape'
			if(NoBuffersNeeded == true)
				return false;
			
			if(sprite == null)
				return false;
				
			float ox = pX - position.X;
			float oy = pY - position.Y;			
			

			int x,y;
			
			int dist = (int)(ox * ox) + (int)(oy * oy);
			
			float angle;

			// Top-left corner of the 32 x 32 hit square centred on the point (Y grows upward, so
			// the top edge is +16).
			x = (int)pX - 16;
			y = (int)pY + 16;			

			// Landscape Block Bounding Box first		
			int boxX = (int)(position.X - hyp);
			int boxY = (int)(position.Y + hyp);				

			if (boxX > (x + 32)||boxX + hyp * 2 < x)
				return false;	
				
				// Vertical
			if (boxY < (y - 32) || boxY - hyp * 2 > y)
				return false;	

			// Despite the name, this holds the distance from the block centre to the point.
			angle = (float)Math.Sqrt(dist);
			float pAngle = FMath.Atan2(oy, ox);
			// Turns the point back by the block rotation so it can be tested against the unrotated
			// texture.
			float rAngle = pAngle - FMath.Radians(this.rotation.Y);

			if(rAngle < 0)
				pAngle += twoPi;
				
			Vector2 newP = new Vector2();

			newP.X = position.X + FMath.Cos(rAngle) * angle;
			newP.Y = position.Y + FMath.Sin(rAngle) * angle;

			x = (int)newP.X - 16;
			y = (int)newP.Y + 16;
			
			// Work out the Bounding Box
			// We have a 32 x 32 Grid here
			int ofsX = (int)(position.X - TexWidth / 2);
			int ofsY = (int)(position.Y + TexHeight / 2);
			
			if (ofsX > (x + 16)||ofsX + TexWidth < x)
				return false;

			if (ofsY < (y - 16)||ofsY - TexHeight > y)
				return false;

			int xi = x - ofsX;
			// yi counts down from the top edge, matching texture row order.
			int yi = ofsY - y;

			// Assume no deformation
			bool bChanged = false;			
			// Each pixel is 4 bytes (RGBA), so a row is TexWidth << 2 bytes; e.g. a 64-wide
			// texture gives a 256-byte row stride.
			int tx = TexWidth;
			tx <<=2;
			byte[] ggk = MyBuffer.ManagedVbuffer;
			int FF;	
			
			/// Can we look at Enemy fire?
			
			if(AmIAMissile == true)
				{
					// While a fuse event is queued the missile cannot trigger another blow-up.
					if(AppMain.EM.EventList.Exists( Ev => Ev.EventID == Defs.EventTypes.EVENT_MISSILE_FUSE))
						return false;
					
					// A missile only tests for solid pixels and raises a blow-up event; it never
					// removes pixels from its own buffer.
					for(int xx=0; xx < 32; xx=xx + 2)
					{
						xi = x - ofsX;
						for(int yy=0; yy < 32; yy=yy + 2)
						{
							// pMask is read as a 16 x 16 grid, one cell per 2 x 2 step of the 32 x
							// 32 hit area; xx >> 1 and yy >> 1 map 0..30 onto 0..15.
							if(Objects.pMask[(xx >> 1) *16 + (yy >> 1)] != 0) 
							if(yi >= 0 && yi < (TexHeight - 1) && (xi >= 0 && xi < TexWidth))
							{
								// Byte offset of pixel (xi, yi); the alpha byte sits at FF + 3.
								FF = (yi * tx) + (xi << 2);
								
	 							if (ggk[FF + 3] != 0)
	            					{
										Event Ev = new MissileBlowUp(Defs.EventTypes.EVENT_MISSILE_BLOWUP);
										// Leaves both loops, so one call raises one blow-up event.
										return false;
									}
							}
							
							xi++;
						}
			
						yi++;
					}
				}
			else
			{			
				for(int xx=0; xx < 32; xx=xx + 2)
				{
					xi = x - ofsX;
					for(int yy=0; yy < 32; yy=yy + 2)
					{
						if(Objects.pMask[(xx >> 1) *16 + (yy >> 1)] != 0) 
						if(yi >= 0 && yi < (TexHeight - 1) && (xi >= 0 && xi < TexWidth))
						{
							FF = (yi * tx) + (xi << 2);
							
 							// Only pixels with non-zero alpha count as solid; clearing alpha
 							// punches a hole without touching the colour bytes.
 							if (MyBuffer.ManagedVbuffer[FF + 3] != 0)
            					{
									pixelsKilled += 2;
	
									MyBuffer.ManagedVbuffer[FF + 3] = 0;
									// Clears the neighbouring pixel on the same row too, because
									// the mask loops step by 2, so each hit removes two pixels and
									// pixelsKilled rises by 2 to match.
									if(xi + 1 < TexWidth)
										MyBuffer.ManagedVbuffer[FF + 3 + 4] = 0;
									
									// Combo Type goes up by 1 for every time you have just 
									// hit the block !!!
									
									int addValue = 1;
									
									// With no combo running a hit scores 2; otherwise 3 per combo
									// step, e.g. ComboAllowed 2 gives 6.
									if(Event.ComboAllowed == 0)
										addValue = 2;
									else
										addValue *= Event.ComboAllowed * 3;
										
									AppMain.TheStats.AddBurn(addValue);
									
									
									NeedUpdate = bChanged = true;
            					}						
						}
						
						xi++;
					}
		
					yi++;
				}
				return bChanged;
			}			
		
	
			return false;
		}		
		
		
		private bool ManageTextureIfOutOfView()
		{
			return false;
		}
		

		// Keep an eye on your monster
		private void MonsterAI()
		{
			if(MF == null)
				MF = new MissileFireEvent(Defs.EventTypes.EVENT_MISSILEFIRE,this);
			
			float sx = AppMain.thePlayer.position.X - position.X;
			float sy = AppMain.thePlayer.position.Y - position.Y;
			RangeSq = sx * sx + sy * sy;
			
			// Beyond 1880 units, or during launch, the monster stops moving and drops its buffers.
			if(RangeSq > (1880 * 1880) 
			|| AppMain.Launching == true)
			{
				RemoveBuffers = true;
			}
			else
			{	
				// Within 300 units the game goes into panic level 1.
				if (RangeSq < 300*300)
				{
					SetPanicLevel(1);
					// Some Sort of sound stating start !!!
				}

			
				// Head Towards the Player
				Vector2 relativeDisplacement = AppMain.thePlayer.position - this.position;
				
				Vector2 direction = relativeDisplacement.Normalize();
			
				// Create turn
				relativeDisplacement *= this.position.Distance(AppMain.thePlayer.position) /4 ;

				if(relativeDisplacement.Length() > 1)
					relativeDisplacement = direction * 1;					
				
				if(relativeDisplacement.Length() < 0.1f)
					relativeDisplacement = direction * 0.1f;	
					
				// Add heading
				position += relativeDisplacement;		
				
				// Risky ship rotation !!!!
				rotation.Y = wibble - 20;

				// Just giving it a bit of a side to side look
				if(wibbledir == true) wibble++;
				else wibble --;
		
				// wibble swings between 0 and 41, so the ship rocks through roughly -20 to +21
				// degrees.
				if((wibble > 40)||(wibble == -1))
				{
					wibbledir = !wibbledir;
				}			
			}
		}


		// Steer the missile towards the player
		private void MissileAI()
		{
			// RangeSq is stored for every block by DeformManager.GetRange, which runs each tick
			// before the blocks update.
			if(RangeSq < 200*200)
				SetPanicLevel(1);
			
			Vector2 heading = Vector2.Rotation(FMath.Radians(rotation.Y));
			Vector2 toPlayer = AppMain.thePlayer.position - position;
			// Turns the heading toward the player by a small fixed step each frame, so the missile
			// curves instead of snapping.
			Vector2 newHeading = heading.Slerp(toPlayer, FMath.Radians(0.6f));
			
			rotation.Y = FMath.Degrees(FMath.Atan2(newHeading.Y, newHeading.X));
			// Missiles move 1 unit per frame.
			position += newHeading.Normalize() * 1.0f;
		}

		
		// Add me trail
		public void SetupMissileTrail()
		{
			pfire_node = new Particles(100);
			
			pfire = pfire_node.ParticleSystem;
			
			pfire.TextureInfo = new TextureInfo(new Texture2D("/Application/Data/particle.png", false));
			
			// explosion up 
			pfire.Emit.VelocityVar = new Vector2 (45,45);
			pfire.Emit.AngularMomentun = -1f;
			pfire.Emit.AngularVelocity = 5f;
			pfire.Emit.LifeSpan = 0.6f;
			pfire.Emit.WaitTime = 0.005f;
			
			float distoff = 0.25f;
					
			pfire_node.Position = new Vector2(0,-distoff);

			pfire.Emit.PositionVar = new Vector2(4f,4f);
			
			
			pfire.Emit.ColorStart = Defs.PARTICLE_COLOURS_START;
			pfire.Emit.ColorStartVar = new Vector4(0.2f, 0.2f, 0, 0);
			pfire.Emit.ColorEnd = Defs.PARTICLE_COLOURS_END;
			pfire.Emit.ColorEndVar = new Vector4(0.2f, 0, 0, 0);
			
			pfire.Emit.ScaleStart =  1.68f;
			pfire.Emit.ScaleStartRelVar = 0.4f;
			pfire.Emit.ScaleEnd = 24	;																		
			pfire.Emit.ScaleEndRelVar = 1.2f;
			
			pfire.Simulation.Fade = 0.3f;
			pfire.Simulation.BrownianScale = 10.3f;
			
			pfire_node.Schedule((float dt) =>
			{
				if(AppMain.PauseStatus)
				{
					// While paused the trail is moved far off screen rather than stopped.
					pfire_node.Position = new Vector2(50000,50000);		
				}	
				else
					pfire_node.Position = new Vector2(0,-distoff);	
				
				// randOff is not used below.
				float randOff = 10.0f - (Defs.RANDOM_RANGE(20.0f));
												
				float ang = rotation.Y;
				
				pfire.Emit.Velocity.Y = (float)Math.Sin(Defs.DEGREES_TO_RADIANS(ang)) * -400.0f;
				pfire.Emit.Velocity.X = (float)Math.Cos(Defs.DEGREES_TO_RADIANS(ang)) * -400.0f;
				pfire.Emit.ColorStart = Colors.Red;
				pfire.Emit.ScaleEnd = 24;
					
				
				pfire.Emit.Transform = pfire_node.GetWorldTransform();
				pfire.Emit.TransformForVelocityEstimate = pfire_node.GetWorldTransform();
				pfire.RenderTransform = Director.Instance.CurrentScene.GetWorldTransform();
						}
			, -1);			
			
		}
		
		
		// Kill The Missile Trail
		public void KillMissileTrail()
		{
			if(pfire != null)
			{
				// Assumes sprite is still set; the trail was attached to it in BecomeActive.
				sprite.RemoveChild(pfire_node,true);
				pfire.Dispose();
				pfire.TextureInfo.Dispose();
				pfire_node.Dispose();				
				pfire = null;
				pfire_node = null;
			}			
		}		

		
		
		// Let someone know who should know
		// about how stupid this thing is going to
		// be 
		public void ExplodeMissile()
		{
			// ExplodeMissile needs a live trail; pfire and pfire_node must be non-null here.
			pfire.Dispose();
			pfire.TextureInfo.Dispose();
			pfire_node.Dispose();
						
			AppMain.scene.RemoveChild(sprite,true);
			
			// Create Explosion							
			pfire_node = new Particles(100);
			
			pfire = pfire_node.ParticleSystem;
			
			pfire.TextureInfo = new TextureInfo(new Texture2D("/Application/Data/particle.png", false));
			
			// we'll use this sprite to track & position the explosion
			sprite2 = new SpriteUV(pfire.TextureInfo);
		
			sprite2.Quad.S.X = 0;
			sprite2.Quad.S.Y = 0;
			sprite2.Position = position;
			
			sprite2.CenterSprite();
			
			AppMain.scene.AddChild(sprite2);
			
			// explosion up 
			pfire.Emit.VelocityVar = new Vector2 (0,0);
			pfire.Emit.AngularMomentun = -1f;
			pfire.Emit.AngularVelocity = 5f;
			
			pfire.Emit.LifeSpan = AppMain.missileBlastTime;
			pfire.Emit.WaitTime = 0.001f;
			pfire_node.Position = new Vector2(0,0);

			pfire.Emit.PositionVar = new Vector2(0,0);
			pfire.Emit.ColorStart = Colors.Orange;
			pfire.Emit.ColorStartVar = new Vector4(0, 0, 0, 0);
			pfire.Emit.ColorEnd = Colors.Grey20;
			pfire.Emit.ColorEndVar = new Vector4(0.2f, 0, 0, 0);
			
			pfire.Emit.ScaleStart = 1.3f * scale;
			pfire.Emit.ScaleStartRelVar = 0.2f;
			pfire.Emit.ScaleEnd = 7.6f * scale;
			pfire.Emit.ScaleEndRelVar = 0.2f;
			
			pfire.Simulation.Fade = 0.1f;
			pfire.Simulation.BrownianScale = 10.3f;
			
			pfire_node.Schedule((float dt) =>
			{
				sprite2.Quad.S *= 0.9f;
				sprite2.CenterSprite();
				
				float ang = Defs.RANDOM_RANGE(360.0f);
				
				// Missile blast particles go out at 150 units a second in a random direction.
				pfire.Emit.Velocity.Y = (float)Math.Sin(Defs.DEGREES_TO_RADIANS(ang)) * 150;
				pfire.Emit.Velocity.X = (float)Math.Cos(Defs.DEGREES_TO_RADIANS(ang)) * 150;
				
				pfire.Emit.Transform = pfire_node.GetWorldTransform();
				pfire.Emit.TransformForVelocityEstimate = pfire_node.GetWorldTransform();

				// explosion is in game-world space, so transform with scene's world-transform.
				pfire.RenderTransform = Director.Instance.CurrentScene.GetWorldTransform();						
				
			}, -1);
			
			sprite2.AddChild(pfire_node);
			
			Dead = true;
			// Keeps the blast for missileBlastTime seconds at 60 updates a second, e.g. 1.5 s
			// gives 90 frames.
			DeadTimer = (int)(60 * AppMain.missileBlastTime);
			
			// Handle Screen Shake
			AppMain.missileExploding = true;
			// Start time in seconds, used to time the screen shake.
			AppMain.missileExplodeStartTime = AppMain.stopwatch.ElapsedMilliseconds / 1000.0f;

		}
	}
}
