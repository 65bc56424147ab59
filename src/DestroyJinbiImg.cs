/*
 * Slides its object down 30 local units each frame until the local y is -520 or lower, then
 * destroys the object.
 */
using UnityEngine;

public class DestroyJinbiImg : MonoBehaviour {
    private bool toubi = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(toubi)
    {
        TouBi();
    }
	}
    public void TouBi()
    {
        // Starting at y = 100, frame 20 leaves it at -500, frame 21 moves it to -530, and frame 22
        // destroys it; the step is per frame, so the frame rate sets the speed.
        if (this.gameObject.transform.localPosition.y > -520)
        {
            this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, (this.gameObject.transform.localPosition.y - 30.0f), this.gameObject.transform.localPosition.z);
        }
        else
        {
            toubi = false;
            Destroy(this.gameObject);
        }
    }
}
