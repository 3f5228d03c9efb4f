using UnityEngine;

/// <summary>
/// IMGUI element: its rect r is sized by scaleX/scaleY, where 375 by 332 fills the screen, or by
/// originImage times _OriginScale when that is set (cards, matching their uGUI button). It is
/// placed by ratioX/ratioY, 0 at the left or top edge and 1 at the right or bottom edge, and
/// currentImage is drawn in r at depth while _OnGUI is set.
/// </summary>
public class HUBControl : MonoBehaviour {

	public float scaleX;
	public float scaleY;
	public float ratioX;
	public float ratioY;
	public int depth;
	public Texture2D originImage;
	public bool _OnGUI = true;

	[HideInInspector] public Texture2D currentImage;
	[HideInInspector] public Rect r;
	[HideInInspector] public Vector2 centerHub;
	/// <summary>
	/// While set, r keeps its centre at centerHub, so a zooming button grows around its middle.
	/// </summary>
	[HideInInspector] public bool isZoom;
	public float _OriginScale{get;set;}

	protected virtual void Start(){
		ST();
	}

	protected virtual void Update(){
		SetRect();
	}

	protected virtual void OnGUI(){
		if(_OnGUI && currentImage){
			GUI.depth = depth;
			GUI.DrawTexture(r, currentImage);
		}
	}

	/// <summary>
	/// Shows originImage again and applies the current scale and ratio.
	/// </summary>
	public void ST(){
		currentImage = originImage;
		SetRect();
	}

	void SetRect(){
		float w, h;
		if(_OriginScale > 0 && originImage){
			w = originImage.width * _OriginScale;
			h = originImage.height * _OriginScale;
		}else{
			w = scaleX * Screen.width / 375f;
			h = scaleY * Screen.height / 332f;
		}
		if(isZoom){
			r = new Rect(centerHub.x - w / 2f, centerHub.y - h / 2f, w, h);
		}else{
			// GUI coordinates: y counts down from the top of the screen.
			r = new Rect(ratioX * (Screen.width - w), ratioY * (Screen.height - h), w, h);
			centerHub = r.center;
		}
	}
}
