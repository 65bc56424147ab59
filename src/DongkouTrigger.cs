using UnityEngine;

public class DongkouTrigger : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    void OnTriggerEnter(Collider other)
    {
        // Only reacts to objects tagged "zhauzi", and then only logs.
        if (other.tag == "zhauzi")
        {
            Debug.Log(12313);
        }
    }
}
