// Used as a multiplier: (int)direction.
public enum RotationDirection
{
	Right = 1,
	Left = -1
}
