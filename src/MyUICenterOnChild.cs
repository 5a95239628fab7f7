using UnityEngine;

/// <summary>
/// The project's UICenterOnChild for paged lists (VIP pages, chapters): CenterOn springs the page to the middle and raises onCenter.
/// </summary>
public class MyUICenterOnChild : UICenterOnChild
{
}
