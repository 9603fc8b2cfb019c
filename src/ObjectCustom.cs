/*
 * Serializable settings grouping a GameObject, transform property, direction and multiplier.
 */
using System;
using UnityEngine;
[Serializable]
public class ObjectCustom
{
    public GameObject MainObject;
    public TransformProperty transformPropery;
    public Direction direction;
    [Range(-10, 10)]
    public float Multiply;
}
