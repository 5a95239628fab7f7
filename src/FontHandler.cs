/*
 * Unity component storing a font name, TrueType font and material as serialized fields, editable
 * in the Inspector.
 */
using UnityEngine;

public class FontHandler : MonoBehaviour {

    [SerializeField] public string fontName;
    [SerializeField] public Font trueTypeFont;
    [SerializeField] public Material matFont;
}
