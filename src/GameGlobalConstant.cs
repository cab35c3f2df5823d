/*
 * Holds static tuning values for leveling, attribute upgrades and unit unlocks. GetLevelVal serves
 * a per-property table that is built the first time it is called.
 */
using UnityEngine;
/// <summary>
/// Game global constant params.
/// </summary>
public class GameGlobalConstant
{

	
	public static readonly int MaxPlayerCount = 100;

	public static readonly int Max_Lv = 70;
	public static readonly float Every_Exp = 10f;//每级经
	public static readonly float Every_Exp_Increase = 5f;//每级增加经验值
	public static readonly float Max_Attack_Speed = 3f;
	public static readonly float Min_Stamina = 0f;
	public static readonly float Attack_Buffer_Range = 0.7f;//攻击缓冲区 代表角色转身时特效
	public static readonly int Coin_Kingdom = 200;//赢得国王钱
	//存入背包上限
	public static readonly int Max_Bring = 3;
	/// <summary>
	/// The table is sized to the number of PropertyType values, and any property not assigned below
	/// reads 0. The cast index only works while each PropertyType value lies between 0 and count
	/// minus 1.
	/// </summary>
	public static float GetLevelVal(PropertyType type)
	{
		if(Levels==null)
		{
			int size = System.Enum.GetValues(typeof(PropertyType)).Length;
			Levels = new float[size];
			Levels[(int)PropertyType.HP] = 20f;
			Levels[(int)PropertyType.Attack] = 8f;
			Levels[(int)PropertyType.Defend] = 5f;
			Levels[(int)PropertyType.AttackSpeed] = 0.08f;
			Levels[(int)PropertyType.MoveSpeed] = 0.16f;
			Levels[(int)PropertyType.PhysicsDamage] = 0.06f;
			Levels[(int)PropertyType.CriticalChance] = 0.04f;
			Levels[(int)PropertyType.CriticalDamage] = 0.01f;
			Levels[(int)PropertyType.CriticalResist] = 0.05f;
			Levels[(int)PropertyType.Stamina] = 3f;
		}
		return Levels [(int)type];
	}
	private static float[] Levels;
	//---------------------------------------角色属性等级加成值------------------------ 客户端使用
	public static readonly float[] Attri_BaseUps = new float[] {24f, 3f, 1f};
	public static readonly float[] Attri_Per_Level = new float[] { 25f, 1.5f, 0.5f };
	public static readonly int[] Attri_Cost_Base = new int[] {200, 150, 150};
	public static readonly float[] Attri_Cost_Per_Level = new float[] { 1.5f, 1.5f, 1.5f };
	public static readonly float Max_Property_Lv = 10f;//各项属性等级最大值
	public static readonly int Upgrade_Increment = 500; // 升级 递增金币数



	
	//------------------------兵种对应的解锁要求---------- 服务器使用
	public static readonly int unlockProSlot = 80;//兵种解锁概率所需要的经验值
	public static readonly int unlockProSlotIncrease = 30;//兵种解锁概率经验值每次增量
	public static readonly int presenceFee = 10;//兵种出现概率的消耗金币值
	/// <summary>
	/// proNames, proNeads and proConsumes are parallel arrays of eight entries, where one index
	/// describes the same unit type. Changing one array's length without the others breaks that
	/// pairing.
	/// </summary>
	public static readonly string[] proNames = new string[]{"Soldier","Killer","Bowman","Blacksmith","Destroyer","Guard","Berserker","FutrueMan"};
	//兵种建筑所在城镇等级
	public static readonly int[] proNeads = new int[]{5, 15, 30, 40, 60, 100,120,150};
	//兵种解锁消耗金币值
	public static readonly int[] proConsumes = new int[]{15, 20, 30, 35, 40, 60, 60, 75};
	

}
