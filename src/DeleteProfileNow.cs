/*
 * Profile deletion dialog. ChoseBT clears every one of the first three profileNames entries equal
 * to namee and wipes that slot's string array stored under its index. It resets the slot's like
 * flags, sets Click to 5, saves the names, rebuilds the slot list and closes. The array needs at
 * least three entries.
 */
using UnityEngine;

public class DeleteProfileNow : MonoBehaviour
{
	public string namee;
	public SlotProfile Slot { set; get; }
	public void ChoseBT()
	{
		string[] names = PlayerPrefsX.GetStringArray("profileNames");
		for (int i=0; i<3; i++) {
			if(names[i]==namee ){
			
				names[i]= string.Empty;
				

				string[] pn = new string[0];
				PlayerPrefsX.SetStringArray (i.ToString(),pn);
				PlayerPrefs2.SetBool("LikeTwi"+i,false);
				PlayerPrefs2.SetBool("LikeTum"+i,false);
				PlayerPrefs.SetInt ("Click"+i,5);
				
			}
		}
		PlayerPrefsX.SetStringArray ("profileNames",names);
		Camera.main.GetComponent<CreateSlotPro> ().CreateProfileSlot ();
		Destroy (this.gameObject);
	}
	
	public void Cancel()
	{
		Destroy (gameObject);
	}
	void Update()
	{
		if (Application.platform == RuntimePlatform.WP8Player && Input.GetKey(KeyCode.Escape))
		{
			Cancel();
		}
	}
}
