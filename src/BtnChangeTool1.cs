/*
 * Keeps a selection index over a column of buttons, moving it up or down to the nearest button
 * that is interactable and active. It places kuang at the chosen button's local position. Moves
 * wrap nowhere: at either end of btns the index stays put. huiBtn disables a button so later moves
 * pass over it. addEventEnterBtn returns the index for the caller to act on.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnChangeTool1 : MonoBehaviour
{

    #region Public property
    public GameObject kuang;
    public Button[] btns;
    /// <summary>
    /// Index into btns; it is used unchecked in kuangChange, so it must stay within the array.
    /// </summary>
    public int currentNum = 0;
    /// <summary>
    /// When 1, horizontal input drives the column: left and right become up and down, and up or
    /// down input is ignored.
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
            if (str == "up" || str == "down")
            {
                return;
            }
            else if (str == "left")
            {
                str = "up";
            }
            else if (str == "right")
            {
                str = "down";
            }
        }

        switch (str)
        {
            case "up":
                if (currentNum != 0)
                {
                    // Walks toward index 0. E.g. from 2, with button 1 hidden and 0 enabled, the
                    // selection becomes 0. If nothing qualifies, the index is kept.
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
            case "down":

                if (currentNum != btns.Length - 1)
                {
                    // Walks toward the end. If every later button is disabled or inactive,
                    // currentNum is unchanged.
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
        // Runs even when the string matched no case, so kuang is always re-aligned with the
        // current button.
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
        // An empty path is skipped here because LoadPic.loadPic would hide the image instead.
        if (str != string.Empty)
        {
           
            LoadPic.loadPic(kuang.GetComponent<Image>(),str);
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

    public void setCurrentNum(int num)
    {
        currentNum = num;
        // No bounds check: an out-of-range num throws in kuangChange when kuang is set.
        kuangChange(currentNum);
    }

    public void kuangChange(int num)
    {
        if (kuang == null)
        {
            return;
        }
        kuang.transform.localPosition = btns[num].transform.localPosition;
    }

}
