/// <summary>
/// Enum of map tile kinds, with BACKGROUND as the zero default.
/// </summary>
public enum MapType
{
	BACKGROUND, 
	BRICK, 
	WATER, 
	GRASS, 
	STONE, 
	BRICK2,
	DUST

}
