using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the object "GameLayer": the map's patrol points and the holders of its weapons and items.
/// </summary>
public class BaseMapController : MonoBehaviour
{
    public List<Vector3> patrolPoints = new List<Vector3>();
    public Transform weaponsTr;
    public Transform itemUnitsTr;

    private static BaseMapController mInstance;

    void Awake()
    {
        mInstance = this;
    }

    public List<Vector3> GetPatrolPoints() { return patrolPoints; }
    public Transform GetWeaponsTr() { return weaponsTr; }
    public static Transform GetItemUnitsTr() { return mInstance.itemUnitsTr; }
}
