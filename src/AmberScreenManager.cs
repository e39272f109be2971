/*
 * Plain data holders for text built from sprite tiles. A CharTile wraps one SpriteTile cut from a
 * Tile's texture and cell, with a position and scale, and can link back to its string through
 * StringID and WhereIsMyContent. StringContent carries one string's placement, fade, rotation,
 * colour and SpriteList, and StringValue pairs text with an ID.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Thrustr
{
	public class CharTile
	{
		public Vector2 Position;
		public SpriteTile CSprite;
		public float Scale;
		
		public int StringID;
		public Tile MyTile;
		public StringContent WhereIsMyContent;
		
		/// <summary>
		/// Defaults to the origin, a 90-degree rotation and a 64 by 64 scale; neither constructor
		/// changes it, so it stays separate from Position and Scale.
		/// </summary>
		public TRS trs = new TRS()
			{
				T = new Vector2(0.0f,0.0f),
				R = Vector2.Rotation(FMath.Radians(90.0f)),
				S = new Vector2(64.0f,64.0f)
			};
		
		public CharTile(){}
		
		public CharTile(Tile Which, float Xpos, float Ypos, float scale)
		{
			CSprite = new SpriteTile(Which.TexInfo, Which.tileId);
			MyTile = Which;
			Position.X = Xpos;
			Position.Y = Ypos;
			Scale = scale;
		}
	}
	
	public class StringContent
	{
		public int ID;
		public string text;
		public float PosX;
		public float PosY;
		
		public int Timer;
		public float FadeRate;
		public float Alpha;
		public float Rotation;
		public float FallAwayRate;
		public float PosYOffset;
		public float RelX;
		public float RelY;
		public Vector4 Colour;
		
		public SpriteList spriteList;
		
		public StringContent()
		{}
	}
	
	public class StringValue
	{
		public String TheString;
		public int ID;
		
		public StringValue(){}
	}
}
