/*
 * Turns keyboard and joystick key events from OnGUI into virtual enter, escape, direction and menu
 * handlers, which by default only play the matching AudioSource. Input is dropped while
 * isControllable is false. gotoNextPage clears that flag, makes NextPage the masks' callback and
 * fires its "close" animation trigger, so NextPage can load the stored level. initital registers
 * changeControllableTrue with masks instead, which is the only code here that sets the flag back
 * to true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class Windows:MonoBehaviour
{
	public bool isKeyDown;
	public Text ttt;
	public AudioSource music;
	public AudioSource moveMusic;
	public AudioSource qxMusic;
	public AnimController masks;
	public bool keyDown=false;
	public bool keyUp=false;
	public bool isControllable=true;
    private String nextPageString = string.Empty;



	// Use this for initialization
	void Start () {
	}
	public void initital(){
		if (this.masks != null) {
			this.masks.setOverFun(this.changeControllableTrue);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// nextPageString is stored before the trigger fires, so NextPage already has the target when
    /// it runs.
    /// </summary>
    public void gotoNextPage(String str)
    {
        this.isControllable = false;
        this.nextPageString = str;
        this.masks.setOverFun(NextPage);
        this.masks.GetComponent<Animator>().SetTrigger("close");
    }

    public void NextPage()
    {
        // An empty target skips loading, so NextPage does nothing unless gotoNextPage ran first.
        if (this.nextPageString != string.Empty)
        {
            Application.LoadLevel(this.nextPageString);
        }
    }

	public void changeControllableTrue(){
		this.isControllable=true;
	}
	
	public void hideGameObject(GameObject obj){
        obj.SetActive(false);
	}
	
	public void showGameObj(GameObject obj){
        obj.SetActive(true);
	}
	
	void OnGUI() {
		Event e = Event.current;

        // KeyUp events are dropped here too, so keyDown and keyUp keep their last values while
        // input is locked.
        if (!isControllable)
        {
            return;
        }
		if (e.isKey == true && e.type == EventType.KeyDown ) {
			switch(e.keyCode) 
			{
			// Up arrow is the only key that sets the keyDown and keyUp flags.
			case KeyCode.UpArrow:
				addEventdirectionBtn("up");
				keyDown=true;
				keyUp=false;
                break;
			case KeyCode.DownArrow:
				addEventdirectionBtn("down");
                break;

			case KeyCode.LeftArrow:
				addEventdirectionBtn("left");
                break;

			case KeyCode.RightArrow:
				addEventdirectionBtn("right");
                break;
			case KeyCode.JoystickButton0:
				if(Input.GetKeyDown(KeyCode.JoystickButton0)){
					addEventEnterBtn();
				}
				break;
			// Like the case above, this also checks Input.GetKeyDown on JoystickButton0 before
			// calling the enter handler.
			case KeyCode.Joystick1Button0:
				if(Input.GetKeyDown(KeyCode.JoystickButton0)){
					addEventEnterBtn();
				}
				break;
			case KeyCode.Joystick2Button0:
				addEventEnterBtn();
                break;
			case KeyCode.Joystick3Button0:
				addEventEnterBtn();
                break;
            case (KeyCode)10:
				addEventEnterBtn(); 
                break;
			case KeyCode.Return:
				addEventEnterBtn();
                break;
			case KeyCode.JoystickButton1:
				addEventEscBtn();
                break;
			case KeyCode.Backspace:
				addEventEscBtn();
                break;
			case KeyCode.Escape:
				addEventEscBtn();
                break;
			case KeyCode.Menu:
				addEventMenuBtn();
                break;
			}
			// When ttt is assigned, every key press appends the key code's hash code and "dd" to
			// its text.
			if( this.ttt!=null){
				this.ttt.text=this.ttt.text+e.keyCode.GetHashCode()+"dd";
			}
		} else if (e.isKey == true && e.type == EventType.KeyUp) {
			keyDown=false;
			keyUp=true;
		}
	}
	/// <summary>
	/// The base enter handler and the menu handler both play music, so enter and menu make the same
	/// sound unless a derived class overrides them.
	/// </summary>
	public virtual void addEventEnterBtn(){
		if (this.music != null) {
			this.music.Play ();
		} else {

		}
	}
	public virtual void addEventEscBtn(){
		if (this.qxMusic != null) {
			this.qxMusic.Play();
		}
	}
	/// <summary>
	/// This does nothing in the base class.
	/// </summary>
	public virtual void resetInfo(){
		
	}
	public virtual void addEventdirectionBtn(string str){
		if (this.moveMusic != null) {
			this.moveMusic.Play();
		} else {
			
		}
	}

	public virtual void addEventMenuBtn(){
		if (this.music != null) {
            this.music.Play();
		}

	}
}
