/*
 * Cycles the windSprite image through windSpriteArray, showing the next sprite every speed
 * seconds, with the first change after one interval.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImagesPlay : MonoBehaviour
{
    public Image windSprite;
    public Sprite [] windSpriteArray;
    private int windSpriteId;
    public float speed;
    // Use this for initialization
    void Start ()
    {
        // With an empty array nothing is scheduled, so windSpriteShow never indexes into an empty
        // array.
        if (windSpriteArray.Length > 0 )
        {
            InvokeRepeating("windSpriteShow", speed, speed);

           

        }
    }
	
	// Update is called once per frame
	void Update ()
	{
	    
	}

    public void windSpriteShow()
    {
        windSprite.sprite = windSpriteArray[windSpriteId];
        // Wraps to 0 after the last index; with three sprites the order is 0, 1, 2, 0.
        windSpriteId = windSpriteId == windSpriteArray.Length - 1 ? 0 : (windSpriteId + 1);
    }
}
