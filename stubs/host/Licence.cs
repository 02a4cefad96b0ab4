// Stand-in for the CAD host's licence answers (product enable bits, licence number, user type,
// evaluation flag). The stand-in holds no licence and keeps no licence state: every answer is a
// constant refusal, no product, licence number 0, no user type and no evaluation licence. Not the
// host itself: see README.
using System.Runtime.InteropServices;

/// <summary>The kind of user a host licence is issued to.</summary>
public enum LicenseUserType
{
	L_NONE = 0,
	L_INDUSTRIAL = 1,
	L_EDUCATIONAL = 2,
	L_TRAINING = 3,
	L_DEALER = 4
}

internal partial class Module1
{
	/// <summary>The product enable bits: no licence is installed, so no product is enabled.</summary>
	internal static int GetProdEnableBits()
	{
		return 0;
	}

	/// <summary>The licence number: 0, no licence is installed.</summary>
	internal static int GetLicenseNumber()
	{
		return 0;
	}

	/// <summary>The user type: none, no licence is installed.</summary>
	internal static LicenseUserType GetUserType()
	{
		return LicenseUserType.L_NONE;
	}

	/// <summary>The user type in the old codes (0 industrial, 1 educational, 2 dealer, 3 none, 4 training): 3, none.</summary>
	internal static int GetLegacyUserType()
	{
		return 3;
	}

	/// <summary>No licence is installed, so there is no evaluation licence.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEvaluationLicense()
	{
		return false;
	}
}
