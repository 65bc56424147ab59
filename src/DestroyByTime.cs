using UnityEngine;

public class DestroyByTime : MonoBehaviour
{
	public float lifeTime=2.8f;
	// Use this for initialization
	void Start ()
	{
         // Schedules destruction lifeTime seconds after Start, 2.8 by default.
         Destroy(this.gameObject, lifeTime);
	}
}
