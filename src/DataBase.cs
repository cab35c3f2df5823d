/*
 * Central static registry of game data and loaded assets. Each pool is a DataMachine keyed by a
 * string id: item, skill, skill-group and map-event data alongside GameObject, audio, sprite and
 * model pools. GetAudio looks up a clip by id and falls back to a fixed entry when the id is
 * absent. DebugId and DebugNull log a duplicate or missing id with the id appended.
 */
using UnityEngine;
using System.Collections.Generic;

//数据库. 可以外部数据. 比如excel存储内容
//物品: 道具..装备.武器..消耗品...任务物品..货币...神器传奇

public class DataBase
{
	public static void DebugId(string newid)
	{
		Debug.Log("存在相同id:" + newid);
	}
	public static void DebugNull(string newid)
	{
		Debug.Log("没有找到id:" + newid);
	}

	static Dictionary<string, string[]> droplists = new Dictionary<string, string[]>();
	static Dictionary<string, string[]> combinegroups = new Dictionary<string, string[]>();

	public static DataMachine<ItemData> itemdatas = new DataMachine<ItemData>();//物品数据
	public static DataMachine<List<SkillData>> SkillGroups = new DataMachine<List<SkillData>>();
	public static DataMachine<SkillData> Skilldata = new DataMachine<SkillData>();
	public static DataMachine<MapDataEvent> mapdataevents = new DataMachine<MapDataEvent>();//地图事件数据

	public static DataMachine<GameObject> objins = new DataMachine<GameObject>();//资源池.单体物品
	public static DataMachine<GameObject> maps = new DataMachine<GameObject>();//资源池.地图
	public static DataMachine<GameObject> dmgtriggers = new DataMachine<GameObject>();//地图物件
	public static DataMachine<AudioClip> audios = new DataMachine<AudioClip>();//资源池.音效
	public static DataMachine<Sprite> sprites = new DataMachine<Sprite>();//资源池.Sprite
	public static DataMachine<GameObject> models = new DataMachine<GameObject>();//资源池.models

	public static AudioClip GetAudio(string newid)
	{
		// When the id is absent, the result is whatever the audios pool holds under
		// "Wran_Missing", so that entry must be loaded for the fallback to yield a clip.
		if (audios.HasKey(newid))
			return audios.GetValue(newid);
		else
		{
			return audios.GetValue("Wran_Missing");//出现了是个错误的音效.
		}
	}

	public static string Text(string newid)
	{
		return null;
	}
}
