/*
 * Adds nothing, so it behaves exactly as StatusBar.
 */
using UnityEngine;

public class oldStatusBarr : StatusBar {

}
