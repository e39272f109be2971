/*
 * Drives one stationary or drifting scene object per call to update. It fades the sprite's alpha
 * while the game fades or the player is dead, moves or scales the object, and handles power-up
 * pickup and key objects that spiral into the player. The sprite is created lazily from MyObject's
 * texture when the camera is within 1000 units, and is hidden or shown as it leaves or enters the
 * screen. Once dead is set, later calls only run the fade.
 */
using System;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core;
using Math = System.Math;

namespace Thrustr
{
	/// <summary>
	/// Detail objects are stationary and background ones
	/// </summary>
	public class detailObject : Objects
	{
        /// <summary>
        /// Fixed objects ignore the movement passed to update and draw at 0.2 scale, except U-turn
        /// power-ups.
        /// </summary>
        public bool FixedPos;
        /// <summary>
        /// Template object whose texture_info supplies the sprite's texture and base size; it must
        /// be set before update creates a sprite.
        /// </summary>
        public Objects MyObject;
        public SpriteUV dSprite;
        public float Distance;
        /// <summary>
        /// Orbit angle in degrees for looping objects, advanced by 10 each update.
        /// </summary>
        int Angle;
        public bool looping;
        public bool dead;
        
        public Defs.PowerUps PowerUpType;
        public bool AmIAPowerUp = false;
		
		public detailObject ()
		{
		}
		/// <summary>
		/// Distance starts at 100 and shrinks by 2 per looping update, so the key is counted on the
		/// 51st call, when it goes from 0 to -2.
		/// </summary>
		public detailObject(Objects Clone, ref Scene scene, Vector2 StartPos)
		{
            FixedPos = false;
            MyObject = Clone;
            position = StartPos;
            myScene = scene;
            rotationSpeed= 0.04f;
            Angle = 0 ;
            Distance = 100;
            dead = false;
		}
        /// <summary>
        /// AppMain.thePlayer must be set, since its dead flag is read before anything else.
        /// </summary>
        public void update(Vector2 Movement)
        {
			if (AppMain.Fade || AppMain.thePlayer.dead)
            {
				if (dSprite != null)
				{
                    // Alpha drops by 0.105 per call down to a floor of 0.08; from 1.0 it takes 9
                    // calls (0.16 after 8, then 0.055, clamped to 0.08).
                    dSprite.Color.A -= 0.105f;
               		if (dSprite.Color.A < 0.08f)dSprite.Color.A = 0.08f;
                }
            }
            else {
					if (dSprite != null)
                    {
                        // Climbs back by the same step toward AlphaValue, the alpha captured when
                        // the sprite was created.
                        if (!(dSprite.Color.A == AlphaValue))
						{
                        	dSprite.Color.A += 0.105f;
                        	if (dSprite.Color.A > AlphaValue)dSprite.Color.A = AlphaValue;
						}
                    }
                }
			if(dead)return;
            if (!FixedPos)
            {
                position += Movement;
                scale = 1.0f;
            }
            else 
            {
                // U-turn power-ups keep whatever scale they already had.
                if (PowerUpType != Defs.PowerUps.PWR_Uturn) scale = 0.2f;		
            }


            if ((AmIAPowerUp) && (!AppMain.Fade))
            {
				
				// Pulses alpha with the player's SinAngle, giving values from 1.1 to 2.9.
				if((AppMain.thePlayer != null)&&(dSprite != null))dSprite.Color.A = (float)(Sce.PlayStation.Core.FMath.Sin(AppMain.thePlayer.SinAngle)*0.9f + 2.0f);
                if ((PowerUpType == Defs.PowerUps.PWR_Burn) || (PowerUpType == Defs.PowerUps.PWR_Phase)||(PowerUpType == Defs.PowerUps.PWR_Invincible))scale = 1.0f;
                float xDist = AppMain.thePlayer.position.X - position.X;
                float yDist = AppMain.thePlayer.position.Y - position.Y;
                float Dist = (xDist * xDist) + (yDist * yDist);
                // 2500 is a squared distance, so pickup happens within 50 units.
                if (Dist < 2500 && PowerUpType != Defs.PowerUps.PWR_Uturn) // collected
                {
                    if (dSprite != null)
                    {
                        AppMain.soundPlayer.Play(40, 0.8f);
					
                        AppMain.scene.RemoveChild(dSprite, false);
                        dSprite = null;
                    }
                    dead = true;
                    AppMain.thePlayer.ActivePowerUp = PowerUpType;
                    Stats.PowerUpsCollected++;
					AppMain.thePlayer.PowerUpTime = 600;
					AppMain.SecondCountDown = 10;
                    return;
                }

            }
            if ((looping)&&(!AppMain.thePlayer.dead))
            {
                 // Places the object on a circle round the player at the current radius, then
                 // turns and shrinks that circle for the next call.
                 position.X = AppMain.thePlayer.position.X + FMath.Cos(FMath.Radians((float)Angle)) * Distance;
                 position.Y = AppMain.thePlayer.position.Y + FMath.Sin(FMath.Radians((float)Angle)) * Distance;
                 Angle += 10;
                 Distance -= 2;
                 if (Distance < 0)
                 {
                     Stats.Keys_collected++;
                     AppMain.scene.RemoveChild(dSprite, false);
                     dSprite = null;
                     AppMain.level.KeysNeeded--;
					 // keysCollected is set only when this pickup brings the count to zero.
					 if(AppMain.level.KeysNeeded == 0 && !dead)
					 {
						AppMain.keysCollected = true;
					}
					dead = true;
                     return;
                 }
                
                        
            }
            // rotation.Y is kept in degrees and converted when it is applied to the quad.
            if (rotationSpeed != 0) rotation.Y += rotationSpeed;
            float tx = (position.X - AppMain.scene.Camera2D.Center.X) * (position.X - AppMain.scene.Camera2D.Center.X);
            float ty = (position.Y - AppMain.scene.Camera2D.Center.Y) * (position.Y - AppMain.scene.Camera2D.Center.Y);
            // Distance to the camera centre decides the sprite's life: sprites are created within
            // 1000 units, and only power-up sprites are removed again beyond it.
            float dist = (float)Math.Sqrt(tx + ty);
            if (dSprite != null)
            {
                dSprite.Quad.R = Vector2.Rotation(Defs.DEGREES_TO_RADIANS(rotation.Y));
                dSprite.Quad.S = MyObject.texture_info.TextureSizef * scale;
                dSprite.CenterSprite();
                dSprite.Position = position;
                if ((dist > 1000.0f)&&(AmIAPowerUp))
				{	myScene.RemoveChild(dSprite, false); dSprite = null;}
            }
            else // sprite == null
            {
                if (dist < 1000.0f) // Create a detail sprite
                {
                    dSprite = new SpriteUV();
                    dSprite.TextureInfo = MyObject.texture_info;
                    // The new sprite's default alpha becomes the target the fade-in climbs back
                    // to.
                    AlphaValue = dSprite.Color.A;
                    dSprite.Quad.S = MyObject.texture_info.TextureSizef * scale;
                    dSprite.Position = position;
                    dSprite.CenterSprite();
                    myScene.AddChild(dSprite);

                }


            }
            if (dSprite != null)
            {
                dSprite.GetContentWorldBounds(ref bounds);
                Bounds2 adjBounds = bounds;
                adjBounds.Min -= AppMain.screenOriginWorld;
                adjBounds.Max -= AppMain.screenOriginWorld;
                // Same edge mask as DeformManager.Update: any set bit means the bounds lie wholly
                // off the screen.
                int ClipMask = 0;
                ClipMask |= (adjBounds.Max.X < 0.0f) ? 0x8 : 0x0;
                ClipMask |= (adjBounds.Max.Y < 0.0f) ? 0x4 : 0x0;
                ClipMask |= ((adjBounds.Min.X - AppMain.screenWidth) > 0.0f) ? 0x2 : 0x0;
                ClipMask |= ((adjBounds.Min.Y - AppMain.screenHeight) > 0.0f) ? 0x1 : 0x0;

                if (dSprite.Visible && (ClipMask != 0)) // Fully offsceen
                {
                    dSprite.Visible = false;
                }
                if ((!dSprite.Visible) && (ClipMask == 0)) // In view
                {
                    dSprite.Visible = true;
                }


            }
        }
    }
}
