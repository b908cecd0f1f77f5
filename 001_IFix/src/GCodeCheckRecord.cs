/// <summary>
/// Holds a config checksum string and version number as compile-time constants.
/// </summary>
public class GCodeCheckRecord
{
	public const string configMD5 = "10379d54b5e5919988b256898c090b5d";
	public const int configVersion = 68680957;
}
