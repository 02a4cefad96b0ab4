// Stand-in for the CAD host's licence: the installed licence record (product enable bits, licence
// number, user type, evaluation flag). The stand-in holds no licence, so it grants no product, has
// licence number 0, no user type and no evaluation licence. Not the host itself: see README.
using System.Runtime.InteropServices;

/// <summary>Host licence record.</summary>
public struct licence_rec
{
	public int enable_bits;
	public int licence_number;
	public LicenseUserType user_type;
	public bool evaluation;
}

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
	/// <summary>The installed licence; none is installed, so the record is empty.</summary>
	private static readonly licence_rec InstalledLicence;

	/// <summary>The product enable bits of the installed licence.</summary>
	internal static int GetProdEnableBits()
	{
		return InstalledLicence.enable_bits;
	}

	internal static int GetLicenseNumber()
	{
		return InstalledLicence.licence_number;
	}

	internal static LicenseUserType GetUserType()
	{
		return InstalledLicence.user_type;
	}

	/// <summary>The user type in the old codes: 0 industrial, 1 educational, 2 dealer, 3 none, 4 training.</summary>
	internal static int GetLegacyUserType()
	{
		switch (InstalledLicence.user_type)
		{
			case LicenseUserType.L_INDUSTRIAL: return 0;
			case LicenseUserType.L_EDUCATIONAL: return 1;
			case LicenseUserType.L_DEALER: return 2;
			case LicenseUserType.L_TRAINING: return 4;
			default: return 3;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsEvaluationLicense()
	{
		return InstalledLicence.evaluation;
	}
}
