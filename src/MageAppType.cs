/// <summary>
/// App editions; AppSettings keys each domain's links by these values.
/// </summary>
public enum MageAppType
{
	Freemium,
	Full,
	Lite
}
