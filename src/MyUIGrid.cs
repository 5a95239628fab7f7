using UnityEngine;

/// <summary>
/// The project's UIGrid; the trial map list reads its cellWidth to place the selection.
/// </summary>
public class MyUIGrid : UIGrid
{
}
