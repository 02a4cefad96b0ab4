// Stand-in for the Windows zone mark (the Zone.Identifier stream that marks a downloaded file,
// read and removed through IZoneIdentifier). Here the mark is a plain file beside the file,
// "<path>:Zone.Identifier", holding "[ZoneTransfer]" and "ZoneId=N".
using System.IO;

internal partial class Module1
{
	/// <summary>
	/// The zone a file is marked with (3 Internet, 4 Restricted Sites), or 0 (this computer)
	/// when it has no mark.
	/// </summary>
	internal static unsafe int GetZoneIdentifier(char* file)
	{
		string mark = new string(file) + ":Zone.Identifier";
		if (!File.Exists(mark))
		{
			return 0;
		}
		foreach (string line in File.ReadAllLines(mark))
		{
			if (line.StartsWith("ZoneId="))
			{
				return int.Parse(line.Substring(7).Trim());
			}
		}
		return 0;
	}

	/// <summary>
	/// Removes a file's zone mark; false when it could not be removed.
	/// </summary>
	internal static unsafe bool RemoveZoneIdentifier(char* file)
	{
		try
		{
			File.Delete(new string(file) + ":Zone.Identifier");
			return true;
		}
		catch (IOException)
		{
			return false;
		}
		catch (System.UnauthorizedAccessException)
		{
			return false;
		}
	}
}
