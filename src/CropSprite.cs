using UnityEngine;

public class CropSprite : MonoBehaviour 
{
	public GameObject spriteToCrop;
    private SpriteRenderer  spriteRenderer;

	void Start () 
	{
	    spriteRenderer  =  spriteToCrop.GetComponent<SpriteRenderer>();
		SliceSprite();
	}
	
	private void SliceSprite()
	{
		Bounds b = spriteToCrop.GetComponent<Renderer>().bounds;
		
		// calculate points
        Vector3 pointA = new Vector3(b.center.x - b.size.x/2 ,b.center.y,b.center.z);
		Vector3 pointB = new Vector3(b.center.x + b.size.x/2, b.center.y+ b.size.y/2,b.center.z);
		Vector3 pointC = new Vector3(b.center.x + b.size.x/2, b.center.y- b.size.y/2,b.center.z);
		
		// crop the sprite
		cropSprite(pointA, pointB);
		cropSprite(pointA, pointC);
		
		// destroy original sprite
		Destroy(spriteToCrop);
	}
	
	private void  cropSprite(Vector3 startPoint, Vector3 endPoint)
    { 
        // first, we need to calculate the X and Y value of the upper left and lower right corners of our crop area 
        // startPoint may not be the upper left corner, so we use actuall value passed from endPoint if startPoint isn't upper left Corner (Fixes a bug) 
        Vector3 upperLeftCorner = startPoint;
        Vector3 lowerRightCorner = endPoint;
        if(startPoint.x > endPoint.x) 
        { 
            upperLeftCorner = endPoint;
            lowerRightCorner = startPoint;
        } 
        if(lowerRightCorner.y > upperLeftCorner.y) 
        { 
            float tempvar = upperLeftCorner.y;
            upperLeftCorner.y = lowerRightCorner.y;
            lowerRightCorner.y = tempvar;
        } 

        // get the original sprite texture 
        Sprite spriteD = spriteRenderer.sprite;
        Texture2D destroyedTexture = spriteD.texture;


       Rect texorigO = spriteToCrop.GetComponent<SpriteRenderer>().sprite.textureRect; 

        int pixelsToUnit = 100;
        // now we create a new GameObject with a sprite renderer  to store cropped sprite 
        GameObject croppedSprite = new GameObject("CroppedSprite"); 

        Rect croppedSpriteRec = texorigO;  
        croppedSpriteRec.width = Mathf.Abs(lowerRightCorner.x - upperLeftCorner.x) * pixelsToUnit * (1/spriteToCrop.transform.localScale.x); 
        croppedSpriteRec.x = Mathf.Abs(upperLeftCorner.x - (spriteRenderer.bounds.center.x - spriteRenderer.bounds.size.x / 2)) * pixelsToUnit * (1 / spriteToCrop.transform.localScale.x);
        croppedSpriteRec.height = Mathf.Abs(lowerRightCorner.y - upperLeftCorner.y) * pixelsToUnit * (1 / spriteToCrop.transform.localScale.y);
        croppedSpriteRec.y =((upperLeftCorner.y - (spriteRenderer.bounds.center.y - spriteRenderer.bounds.size.y / 2)) * (1 / spriteToCrop.transform.localScale.y) * pixelsToUnit) - croppedSpriteRec.height; 

        // create a sprite 
        Sprite cropss = Sprite.Create(destroyedTexture, croppedSpriteRec, new Vector2(0f, 1f), pixelsToUnit);
        // Add a SpriteRenderer to the gameobject, set the sprite we just cropped  and put it in the right position and layer 
        SpriteRenderer croppedSpriteRenderer = croppedSprite.AddComponent<SpriteRenderer>();  
        croppedSpriteRenderer.sprite = cropss; 
        upperLeftCorner.z = -1;  
        croppedSprite.transform.position = upperLeftCorner; 
        croppedSprite.transform.parent = spriteToCrop.transform.parent;
        croppedSprite.transform.localScale = spriteToCrop.transform.localScale; 
        croppedSprite.AddComponent<Rigidbody2D>() ;
    }
}
