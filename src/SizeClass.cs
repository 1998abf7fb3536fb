/// <summary>
/// A mutable width and height pair of floats; IRSetup keeps its native design sizes in it.
/// </summary>
public class SizeClass
{
	public float width;
	public float height;

	public SizeClass(float width, float height)
	{
		this.width = width;
		this.height = height;
	}
}
