/*
 * Empty base for parameter objects passed when a UI is opened.
 */
namespace UISystem
{
	public abstract class UIValueBase
	{
		protected UIValueBase()
		{
		}
	}
}
