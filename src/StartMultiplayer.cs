/*
 * Inherits EnableBT and adds nothing, so it behaves exactly as EnableBT.
 */
using UnityEngine;

public class StartMultiplayer : EnableBT {
	
}
