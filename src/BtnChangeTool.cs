/*
 * Moves the kuang object onto one button of btns, stepping left or right along the array and
 * reporting the selected index. A move walks from the current index to the nearest button that is
 * both interactable and active. If none is found, the index stays put. kuangChange then copies
 * that button's local position onto kuang. huiBtn disables a button so later moves skip over it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnChangeTool : MonoBehaviour
{

    #region Public property
    public GameObject kuang;
    public Button[] btns;
    /// <summary>
    /// Index into btns; kuangChange indexes btns with it unchecked, so it must stay in range.
    /// </summary>
    public int currentNum = 0;
    /// <summary>
    /// When 1, vertical input drives the row: up and down become left and right, and left or right
    /// input is ignored.
    /// </summary>
    public int type = 0;
    #endregion

    #region Private property
    #endregion

    #region Constructor and Init
    // Use this for initialization
    void Start()
    {
        kuangChange(currentNum);
    }
    #endregion

    #region Public method

    public int addEventEnterBtn()
    {
        return currentNum;
    }

    public void huiBtn(int _num)
    {
        btns[_num].interactable = false;
    }


    public void addEventdirectionBtn(string str)
    {
        if (type == 1)
        {
            if (str == "left" || str == "right")
            {
                return;
            }
            else if (str == "up")
            {
                str = "left";
            }
            else if (str == "down")
            {
                str = "right";
            }
        }

        switch (str)
        {
            case "left":
                if (currentNum != 0)
                {
                    // Searches backward from the previous button. E.g. from 3, with button 2
                    // disabled and 1 enabled, the selection jumps to 1.
                    for (int i = currentNum - 1; i >= 0; i--)
                    {
                        if (btns[i].interactable && btns[i].gameObject.activeSelf)
                        {
                            currentNum = i;
                            break;
                        }
                    }
                }

                break;
            case "right":

                if (currentNum != btns.Length - 1)
                {
                    for (int i = currentNum + 1; i < btns.Length; i++)
                    {
                        if (btns[i].interactable && btns[i].gameObject.activeSelf)
                        {
                            currentNum = i;
                            break;
                        }
                    }
                }

                break;
        }
        // Any string other than left or right leaves the index unchanged but still repositions
        // kuang.
        kuangChange(currentNum);
    }
    #endregion

    #region Private method

    // Update is called once per frame
    void Update()
    {

    }


    #endregion


    public void setKuangPic(string str)
    {
        // An empty path skips loading; LoadPic.loadPic would otherwise hide the image.
        if (str != string.Empty)
        {

            LoadPic.loadPic(kuang.GetComponent<Image>(), str);
        }
    }

    public void setBtnPic(string str)
    {
        if (str != string.Empty)
        {
            for (int i = 0; i < btns.Length; i++)
            {
                LoadPic.loadPic(btns[i].GetComponent<Image>(), str);
            }
        }
    }

    /// <summary>
    /// No range check: an index outside btns makes kuangChange throw whenever kuang is assigned.
    /// </summary>
    public void setCurrentNum(int num)
    {
        currentNum = num;
        kuangChange(currentNum);
    }

    public void kuangChange(int num)
    {
        // Without kuang the selection still changes; only the visual move is skipped.
        if (kuang == null)
        {
            return;
        }
        kuang.transform.localPosition = btns[num].transform.localPosition;
    }

}
