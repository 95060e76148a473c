/// <summary>
/// The poison floor that the submarine boss drops.
/// </summary>
public class FloorPoison : Floor
{
}
