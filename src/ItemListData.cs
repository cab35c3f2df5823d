/// <summary>
/// An item of the weapon list that a HUD slot shows.
/// </summary>
public class ItemListData
{
}
