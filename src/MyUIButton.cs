using UnityEngine;

/// <summary>
/// The project's UIButton: tabs and cards set isEnabled, IsPressed (stay pressed) and defaultColor on it.
/// </summary>
public class MyUIButton : UIButton
{
}
