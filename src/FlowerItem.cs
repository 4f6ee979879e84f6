/// <summary>
/// Field-only record: a name, an int flower type and a colour string.
/// </summary>
public class FlowerItem
{
	public string NAME;
	public int FLOWER_TYPE;
	public string FLOWER_COLOR;
}
