using UnityEngine;

namespace Revolt3.Library
{
	public static class Convert
	{
		// A colour stored as hex text "AARRGGBB" (a leading '#' or "0x" is allowed).
		public static Color ToColorARGB(string _argb)
		{
			string hex = _argb.Trim().TrimStart('#');
			if (hex.StartsWith("0x") || hex.StartsWith("0X"))
				hex = hex.Substring(2);
			uint argb = System.Convert.ToUInt32(hex, 16);
			return new Color32((byte)(argb >> 16), (byte)(argb >> 8), (byte)argb, (byte)(argb >> 24));
		}
	}
}
