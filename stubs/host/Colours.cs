// Stand-in for the CAD host's colour table: one colour index (0..255) per Dorriria.Support.Colors.ColorId,
// kept in memory, set and read back; and the palette of the 256 colour numbers, laid out as
// 3-3-2 bit RGB. Not the host itself: see README.
using System;
using Dorriria.Support;

internal partial class Module1
{
	/// <summary>The host's colour table, indexed by colour id.</summary>
	internal static byte[] colorTable = new byte[Enum.GetValues(typeof(Colors.ColorId)).Length];

	/// <summary>The colour index held for colour id <paramref name="id"/>.</summary>
	internal static int get_color_index(int id)
	{
		return colorTable[id];
	}

	/// <summary>Holds <paramref name="index"/> as the colour index of colour id <paramref name="id"/>.</summary>
	internal static void set_color_index(int id, byte index)
	{
		colorTable[id] = index;
	}

	/// <summary>The red, green and blue of palette colour <paramref name="number"/>; false for a number outside the palette.</summary>
	internal static unsafe bool GetPaletteColor(int number, int* rgb)
	{
		if (number < 0 || number > 255)
		{
			return false;
		}
		rgb[0] = number & 0xE0;
		rgb[1] = (number & 0x1C) << 3;
		rgb[2] = (number & 0x03) << 6;
		return true;
	}
}
