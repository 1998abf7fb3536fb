using UnityEngine;

/// <summary>
/// Native design sizes and art folders; IRClass.init picks HD or SD for the screen.
/// </summary>
public static class IRSetup
{
	public static readonly SizeClass NATIVE_SIZE_HD = new SizeClass(2048, 1536);
	public static readonly SizeClass NATIVE_SIZE_SD = new SizeClass(1024, 768);
	public const string HD_RESOURCES_FOLDER = "HD/";
	public const string SD_RESOURCES_FOLDER = "SD/";

	public static SizeClass NATIVE_SIZE;
	public static string RESOURCES_FOLDER;
	public static bool IS_HD;
}
