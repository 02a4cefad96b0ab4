using System;

/// <summary>
/// The start: does the host's part of loading an add-in through the library's loader entry points.
/// </summary>
internal static class Program
{
	private static int Main(string[] args)
	{
		throw new NotImplementedException("issue 2");
	}
}
