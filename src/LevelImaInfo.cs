/*
 * Declares a HUBControl subclass with no members of its own.
 */
using UnityEngine;

public class LevelImaInfo : HUBControl
{
}
