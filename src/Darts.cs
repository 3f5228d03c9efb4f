/*
 * A serializable slot that holds a status flag, a z value and a 2D position that starts at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Darts
{
    public bool _SlotStatus { get; set; }

    public float _Z;
    public Vector2 _DartsPos = Vector2.zero;
}
