/// <summary>
/// The axis an ObjectCustom entry works along.
/// </summary>
public enum Direction
{
	x,
	y,
	z
}
