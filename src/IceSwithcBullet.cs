/*
 * A forwardBu subclass that adds no behaviour of its own.
 */
using UnityEngine;

public class IceSwithcBullet : forwardBu
{
}
