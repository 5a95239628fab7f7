using UnityEngine;

/// <summary>
/// The project's UIWrapContent for paged lists: items wrap within minIndex..maxIndex and are refilled through onInitializeItem.
/// </summary>
public class MyUIWrapContent : UIWrapContent
{
}
