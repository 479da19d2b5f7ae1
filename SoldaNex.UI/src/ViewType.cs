/*
 * Two view modes: Normal, which is the default value 0, and Select.
 */
namespace SoldaNex.UI
{
	public enum ViewType
	{
		Normal,
		Select
	}
}
