/*
 * Turns textures into sprites on UI Image components, either loading a Texture2D from Resources by
 * path or using one the caller supplies.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadPic
{

    #region Public property
    #endregion

    #region Private property
    #endregion

    #region Constructor and Init
    #endregion

    #region Public method

    /// <summary>
    /// type	0:不设置大小	1：设置图片大小
    /// </summary>
    public static void loadPic(Image pic, string url, int type = 0)
    {
        // An empty url hides the Image's GameObject instead of loading anything.
        if (url != string.Empty)
        {
            pic.sprite = null;
            Texture2D tempPic = (Texture2D)Resources.Load(url, typeof(Texture2D));
            // The sprite spans the whole texture, with its pivot at the bottom-left corner.
            Sprite sprite = Sprite.Create(tempPic, new Rect(0, 0, tempPic.width, tempPic.height), new Vector2(0, 0));
            pic.sprite = sprite;
            if (type != 0)
            {
                // With a non-zero type the Image takes the texture's pixel size, e.g. 128x64 gives
                // sizeDelta (128, 64).
                pic.rectTransform.sizeDelta = new Vector2(tempPic.width, tempPic.height);
            }
        }
        else
        {
            pic.gameObject.SetActive(false);
        }
    }

    public static void loadPic(Image pic, Texture2D texture)
    {
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
        pic.sprite = sprite;
    }
    #endregion

    #region Private method
    #endregion
}
