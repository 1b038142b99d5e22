/*
 * Gives a car's world position through GetPos. RoleService holds the car that is running now; it
 * is null until SetRunningRole is called, and PropsBase reads it each frame to measure pickup
 * distance.
 */
using UnityEngine;

/// <summary>
/// 车辆基类
/// </summary>
public class CarBase : MonoBehaviour
{
    public Vector3 GetPos()
    {
        return transform.position;
    }
}

/// <summary>
/// 角色服务：正在跑的车
/// </summary>
public class RoleService : SingletonNoMono<RoleService>
{
    private CarBase mRunningRole;

    public CarBase GetRunningRole()
    {
        return mRunningRole;
    }

    public void SetRunningRole(CarBase role)
    {
        mRunningRole = role;
    }
}
