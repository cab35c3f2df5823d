/*
 * Holds a per-player flag that starts true on every new instance.
 */
using UnityEngine;

public class PlayerData{
	public bool isnew = true;//是否有进行天赋分配过
}
