/*
 * Counts trigger entries on this object and shows one point for every three. Both totals are saved
 * in PlayerPrefs, so they survive restarts.
 */
using UnityEngine;
using UnityEngine .UI ;

public class jifen : MonoBehaviour {

	//积分数量
	public Text jifenText;

	//手动计算积分
	private  int  jifenNum = 0;

	//积分数量
	private int  Jifen = 0;

	//自动计算积分
	private  int jifenTrigger = 0;

	//限量礼品积分
	private  int EventJifen;
	// Use this for initialization
	void Start () {
	    // Without a saved jifen key the text is left as is and the counters start at 0.
	    if (PlayerPrefs.HasKey("jifen"))
	    {
			Jifen =   PlayerPrefs.GetInt ("jifen");
	        jifenNum = Jifen;

	        jifenTrigger =	PlayerPrefs.GetInt ("jifenTrigger");

			jifenText.text = jifenNum.ToString ();
	    }
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void  OnTriggerEnter(Collider  other)
	{
		 
		jifenTrigger++;

		EventJifen ++;

		if (EventJifen == 3)
		{
			EventJifen = 0;
		}

		// Integer division: 7 entries give 2 points. The raw count is saved too, so progress
		// toward the next point carries over.
		jifenNum = 	jifenTrigger /3;

		PlayerPrefs.SetInt ("jifenTrigger", jifenTrigger);

		PlayerPrefs.SetInt ("jifen", jifenNum);

		PlayerPrefs.Save ();

		jifenText.text = jifenNum.ToString ();

	} 
}
