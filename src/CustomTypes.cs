/// <summary>
/// Two enums: Biglie has five values from STANDARD, Mondi the other four names, so a shared name
/// differs by one in number (Biglie.CONI is 1, Mondi.CONI is 0).
/// </summary>
public class CustomTypes
{
	public enum Biglie
	{
		STANDARD,
		CONI,
		STECCHI,
		GHIACCIO,
		COPPE
	};

	public enum Mondi
	{
		CONI,
		STECCHI,
		GHIACCIO,
		COPPE
	};
}
