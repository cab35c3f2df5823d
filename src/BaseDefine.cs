using UnityEngine;
public delegate void VoidDelegate();
public delegate void VoidIntDelegate(int count);
public enum WeatherType
{
    sunshine,//晴朗
    rain,//下雨
    wind,//风
    fog,//雾
    dry,//干旱
}
/// <summary>
/// Implicit values run 0 to 4, rising from empty to full.
/// </summary>
public enum ValueLevel
{   empty, // 空 
    verylow, //极低
    half, //一半
    cool, //不错
    full, //满满啊
}

public enum StateType
{
    None,
    Walk, //行走
    Walk_Direction, //带方向的行
    
    Attack, //进行攻击
    
    Stop, //站立
    Idle, //休闲
    
    
    Collect, //并列啊
    Escape,//逃跑
    Chase,/*追击*/
    Dizzy,/*眩晕*/
    FlyByHit, /*击飞*/
    Push,/*推力*/
    Spell,/*技能*/
    ChangeWeapon,/*换武器*/
    Leave,/*死亡*/
}
/// <summary>
/// none is zero, so an unset field means no weapon.
/// </summary>
public enum WeaponType
{
    none = 0,
    axe = 1,
    draft = 2,
    sword = 3,
    dagger = 4,
    lance = 5,
    heavysword = 6
}
