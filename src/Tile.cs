/*
 * Names one cell of a tiled texture: the TextureInfo plus the (x, y) cell index that CharTile
 * passes to SpriteTile.
 */
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Thrustr
{
	public class Tile
	{
		public TextureInfo TexInfo;
		public Vector2i tileId;
		
		public Tile(TextureInfo texInfo, int x, int y)
		{
			TexInfo = texInfo;
			tileId = new Vector2i(x,y);
		}
	}
}
