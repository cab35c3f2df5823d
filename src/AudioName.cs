/*
 * Maps game sound events to clip name strings and holds no clips itself. Events with several
 * variants pick one at random from a fixed array on each call. Single-clip events always return
 * the same stored name.
 */
using UnityEngine;


public class AudioName{

    /// <summary>
    /// Each array lists interchangeable variants of one sound. Adding a name widens the random pick
    /// with no other change, because every index range is taken from the array's Length.
    /// </summary>
    private string[] dead_role = new string []{ "die1","die2","die3"};
    private string[] hit_iron = new string[] { "iron_hit1", "iron_hit2", "iron_hit3","iron_hit4" };
    private string[] hit_wood = new string[] { "wood_hit1", "wood_hit2"};
    private string[] foot = new string[]{"foot_sand1","foot_sand2","foot_sand3","foot_sand4"};
    private string[] wind_weapon = new string[] {"weapon_wind1","weapon_wind2","weapon_wind3","weapon_wind4" };
    private string[] building = new string[]{"building_1"};
    private string[] hit_stone = new string[]{"stone_hit1","stone_hit2","stone_hit3"};

    private string dead_wood = "wood_death";
    private string click = "click";
    private string chosen = "chosen";
    private string open = "open";
    private string getitem = "getitem";
    private string dropitem = "dropitem";

    public string WeaponAttack() {
        // The integer overload of Random.Range excludes its upper bound, so with four names the
        // index is 0 to 3 and never equals Length.
        int index = Random.Range(0,wind_weapon.Length);
        return wind_weapon[index];
    }


    public string BodyHit()
    {
        return null;
    }

    public string WeaponHit()
    {
        int index = Random.Range(0,hit_iron.Length);
        return hit_iron[index];
    }


    public string Click()
    {
        return click;
    }

    public string Open()
    {
        return open;
    }

    public string GetItem()
    {
        return getitem;
    }

    public string DropItem()
    {
        return dropitem;
    }

    public string Chosen()
    {
        return chosen;
    }
    public string FootSand()
    {
        int index = Random.Range(0,foot.Length);
        return foot[index];
    }

    public string Die()
    {
        return null;
    }

    public string Wood_Death()
    {
        return dead_wood;
    }

    public string Wood_Hit()
    {
        int index = Random.Range(0,hit_wood.Length);
        return hit_wood[index];
    }

    public string Building()
    {
        // The building array holds one name, so Random.Range(0,1) always yields 0 and every call
        // returns the same clip.
        int index = Random.Range(0,building.Length);
        return building[index];
    }

   
	
    public string Stone_Hit()
    {
        int index = Random.Range(0,hit_stone.Length);
        return hit_stone[index];
    }
}
