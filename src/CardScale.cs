using UnityEngine;

public class CardScale : MonoBehaviour {

	// Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		// Resets the scale to 1 once it reaches 2 on X, so a scale that keeps growing loops
		// between 1 and 2.
		if ( gameObject.GetComponent<RectTransform>().localScale.x >= 2f )
			gameObject.GetComponent<RectTransform>().localScale = new Vector3( 1, 1, 1 );
    }
}
