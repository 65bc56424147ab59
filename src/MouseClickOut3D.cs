using UnityEngine;

public class MouseClickOut3D : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Camera.main needs a camera tagged MainCamera, or building the ray throws.
        if (Input.GetMouseButtonDown(0))
        {
            // 产生一条射线  
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
            }
        }
    }
}
