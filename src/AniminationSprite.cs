/*
 * Steps a SpriteRenderer through the sprite array given to Changesprite, wrapping back to the
 * first sprite after the last.
 */
using UnityEngine;

public class AniminationSprite : MonoBehaviour
{

    public int lengSprite { get; set; }

    private int index;
    private SpriteRenderer s;
    // Use this for initialization
    void Start()
    {
        // Unity's integer Range excludes its maximum, so the starting index runs from 0 to
        // lengSprite minus 2.
        index = Random.Range(0, lengSprite - 1);
        s = GetComponent<SpriteRenderer>();
    }

    void Changesprite(Sprite[] sprites)
    {
        if (index < sprites.Length - 1)
        {
            index++;
        }
        else
        {
            index = 0;
        }

        s.sprite = sprites[index];
    }
}
