namespace Thrustr
{
	/// <summary>
	/// One record of a level file: seven 32-bit integers in this order.
	/// </summary>
	public class FileUnit
	{
		public int Xpos;
		public int Ypos;
		public int Rotation;
		public int Layer;
		public int Scale;
		public int Count;
		public int GraphicIndex;
	}
}
