/// <summary>
/// Licence state of this install; ActivationForm names the expired state Expired.
/// </summary>
public enum LicenseMode
{
	LICT_TRIAL,
	LICT_REGISTERED,
	LICT_EXPIRED,
	Expired = LICT_EXPIRED
}
