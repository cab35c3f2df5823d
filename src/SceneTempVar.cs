/*
 * Holds one global static flag that is shared across scenes and starts out true.
 */
using UnityEngine;
using DG.Tweening;

public class SceneTempVar
{
    public static bool isAccumulated = true; //是否是累加
}
