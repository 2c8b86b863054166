/*
 * Forwards birthdate storage, lookup and child-privacy (COPPA) checks straight to the native
 * NimbleCInterface library. Every public static method is a one-line pass-through to a private
 * extern of the same name, so the class holds no state of its own and the stored birthdate lives
 * on the native side.
 */
using System.Runtime.InteropServices;
public class NimbleBridge_AgeCompliance
{
	[DllImport("NimbleCInterface")]
	private static extern void NimbleBridge_AgeCompliance_setBirthdate(int birthdate);

	[DllImport("NimbleCInterface")]
	private static extern int NimbleBridge_AgeCompliance_getBirthdate();

	/// <summary>
	/// * Checks whether or not a given birthdate is COPPA compliant.
	/// * @param birthdate the provided birthdate in Unixtime to test.
	/// * @return true if the birthdate is COPPA Complaint; false otherwise.
	/// </summary>
	[DllImport("NimbleCInterface")]
	private static extern bool NimbleBridge_AgeCompliance_isBirthdateCOPPACompliant(int birthdate);

	/// <summary>
	/// * Sets the 'birthdate' variable to a user's birthdate to be used for age compliance.
	/// * @param birthdate the user's birthdate in Unixtime.
	/// </summary>
	public static void setBirthdate(int birthdate)
	{
		// The birthdate goes across as a signed 32-bit int of Unix seconds, so only dates that fit
		// that range can reach the native side.
		NimbleBridge_AgeCompliance_setBirthdate(birthdate);
	}

	/// <summary>
	/// * Returns a the current birthate of the current active console user.
	/// * @return a positive number representing the birthdate in Unixtime.
	/// </summary>
	public static int getBirthdate()
	{
		return NimbleBridge_AgeCompliance_getBirthdate();
	}

	/// <summary>
	/// * Checks whether or not a given birthdate is COPPA compliant.
	/// * @param birthdate the provided birthdate in Unixtime to test.
	/// * @return true if the birthdate is COPPA Complaint; false otherwise.
	/// </summary>
	public static bool isBirthdateCOPPACompliant(int birthdate)
	{
		return NimbleBridge_AgeCompliance_isBirthdateCOPPACompliant(birthdate);
	}

}
