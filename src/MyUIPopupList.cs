using UnityEngine;

/// <summary>
/// UIPopupList that also reads and selects its value by item index.
/// </summary>
public class MyUIPopupList : UIPopupList
{
	public int SelectedItemIndex
	{
		get { return items.IndexOf(value); }
		set
		{
			if (value >= 0 && value < items.Count)
			{
				this.value = items[value];
			}
		}
	}
}
