/// <summary>
/// Which part of a transform an ObjectCustom entry changes.
/// </summary>
public enum TransformProperty
{
	position,
	rotation,
	scale
}
