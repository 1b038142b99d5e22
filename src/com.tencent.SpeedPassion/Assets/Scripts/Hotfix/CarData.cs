/*
 * Plain holder for a car's speed range, energy range, per-second energy drain and score, all zero
 * by default.
 */
using UnityEngine;

public class CarData
{
    //最大速度
    [SerializeField]
    public float MaxSpeed = 0;
    //最小速度
    [SerializeField]
    public float MinSpeed = 0;

    //由最小速度提升到最大速度需要的时间，单位为秒.
    [SerializeField]
    public float TotalAccTime = 0;

    //最大能量
    [SerializeField]
    public int MaxEnergy = 0;
    //最小能量
    [SerializeField]
    public int MinEnergy = 0;



    //每秒消耗的能量
    [SerializeField]
    public int ConsumeSecondEnergy = 0;

    //积分
    [SerializeField]
    public int Score = 0;
}
