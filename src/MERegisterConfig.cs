/// <summary>
/// Holds the nitro sensitivity from which the car-strength action sets follow strength.
/// </summary>
public static class MERegisterConfig
{
	public static float userNitroSensivility = 1f;
}
