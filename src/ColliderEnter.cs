using UnityEngine;

public class ColliderEnter : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {}


    void OnTriggerEnter(Collider tag)
    {
        // Sets isTriggerWawa only while isTriggerWawatwice is false; whichever collider entered,
        // the flag is set.
        if (!GameInfomation.isTriggerWawatwice)
        {
            GameInfomation.isTriggerWawa = true;

        }

    }
}
