using UnityEngine;

public class ZhuaiTrigger : MonoBehaviour {
	public GameObject Texiao;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

  void  OnTriggerStay(Collider  other)
  {
      // The effect stays on while a "cube"-tagged collider remains inside.
      if (other.tag== "cube")
      {
          Texiao.gameObject.SetActive(true);
      }
  }

  void OnTriggerExit(Collider other)
  {
      if (other.tag == "cube")
      {
          // Hides after one second; Invoke finds xiaoshi by name.
          Invoke("xiaoshi",1);

      }
  }

  private  void xiaoshi()
  {
      Texiao.gameObject.SetActive(false);
  }

}
