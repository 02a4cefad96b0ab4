// Stand-in for the CAD host's spreadsheet interface: one open workbook whose cells are held by
// name, read from and saved to a plain text file (one "cell<TAB>value" line per cell). Not the
// host itself: see README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>The cells of the open workbook, or null when none is open.</summary>
	internal static Dictionary<string, string> WorkbookCells;

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool openExcel(char* fileName, [MarshalAs(UnmanagedType.U1)] bool newFile)
	{
		string path = new string(fileName);
		Dictionary<string, string> cells = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		if (!newFile)
		{
			if (!File.Exists(path))
			{
				return false;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0)
				{
					cells[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			}
		}
		WorkbookCells = cells;
		return true;
	}

	internal static void closeExcel()
	{
		WorkbookCells = null;
	}

	internal static unsafe void saveExcel(char* fileName)
	{
		if (WorkbookCells != null)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> cell in WorkbookCells)
			{
				lines.Add(cell.Key + "\t" + cell.Value);
			}
			File.WriteAllLines(new string(fileName), lines);
		}
	}

	internal static unsafe void writeExcelDouble(char* cell, double value)
	{
		WriteCell(cell, value.ToString("R", CultureInfo.InvariantCulture));
	}

	internal static unsafe void writeExcelInt(char* cell, int value)
	{
		WriteCell(cell, value.ToString(CultureInfo.InvariantCulture));
	}

	internal static unsafe void writeExcelString(char* cell, char* value)
	{
		WriteCell(cell, new string(value));
	}

	private static unsafe void WriteCell(char* cell, string value)
	{
		if (WorkbookCells != null)
		{
			WorkbookCells[new string(cell)] = value;
		}
	}

	/// <summary>Copies the cell's text into the buffer of maxChars characters (with its NUL), cut to fit.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool readExcelString(char* cell, char* value, ulong maxChars)
	{
		string text;
		if (WorkbookCells == null || maxChars == 0 || !WorkbookCells.TryGetValue(new string(cell), out text))
		{
			return false;
		}
		int length = (int)System.Math.Min((ulong)text.Length, maxChars - 1);
		for (int i = 0; i < length; i++)
		{
			value[i] = text[i];
		}
		value[length] = '\0';
		return true;
	}
}
