/// <summary>
/// A mutable x, y pair of floats; as a class, every holder of one reference sees its changes.
/// </summary>
public class PointClass
{
	public float x;
	public float y;

	public PointClass(float x, float y)
	{
		this.x = x;
		this.y = y;
	}
}
