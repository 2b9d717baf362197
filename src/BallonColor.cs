/// <summary>
/// Lists three balloon colours plus a choice of a random colour.
/// </summary>
public enum BallonColor
{
	Orenge,
	Purple,
	Yellow,
	RandomColor,
}
