namespace Thrustr
{
	public class RenderSystem
	{
		public class Font
		{
			// Colour index for centred countdown text: white.
			public const int Centered = 0;
		}
	}
}
