/*
 * Button that runs the base EnableBT click handling, then quits the application.
 */
using UnityEngine;

public class Quitbt : EnableBT
{
	protected override void Start ()
	{
		// set default
		base.Start ();
	}

	protected  override void ChoseBT ()
	{
		base.ChoseBT ();
		Application.Quit ();
	}
}
