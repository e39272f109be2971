/*
 * Carries one DObjects reference, WhichObject, and nothing more.
 */
namespace Thrustr
{
	public class SimpleListOfRanges
	{
		public DObjects WhichObject;
	}
}
