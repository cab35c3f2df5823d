/// <summary>
/// The player's progress and balance; a new player starts on Map1 with a small balance.
/// </summary>
public class GameInfo
{
    public string currMapName = "Map1";
    public int currEmScore = 0;
    public int coin = 500;
    public int crystal = 20;
}
