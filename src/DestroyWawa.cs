using UnityEngine;

public class DestroyWawa : MonoBehaviour
{
    public int id = 0;
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
      
        // Only the doll whose id matches wawaId is removed, and only once it is at or below local
        // y 4.
        if(GameInfomation.IsDestroyWawa && GameInfomation.wawaId==id)
        {
                if (this.gameObject.transform.localPosition.y <= 4)
                {
                    // Destroyed immediately rather than at end of frame, so later checks this
                    // frame no longer see it.
                    DestroyImmediate(this.gameObject);
                }
            }
        }

}
