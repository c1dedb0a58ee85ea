/*
 * Places UI items one by one as they are added, either into two columns at x −270 and 270 or into
 * one column at x 0, going down from local y 0. After each placement, the panel's own
 * RectTransform height grows to cover the longest column. left_y and right_y hold the depth used
 * in each column, and Maximum.y holds the depth of the single column.
 */
using UnityEngine;

public class MSGiad : MonoBehaviour {
    public Vector2 Grid_CellSiz ; 
    /// <summary>
    /// Casting the Vector3 to Vector2 drops z, leaving a default vertical gap of 10.
    /// </summary>
    public Vector2 Grid_Spacing = (Vector2)new Vector3(0,10,0);
    public Scroll_Mode scroll_Mode;
    public Vector2 Maximum = new Vector2(0,0);
    /// <summary>
    /// Both depths include the trailing gap after their last item; a left_y of 0 marks an empty
    /// layout.
    /// </summary>
    public float left_y ;
    public float right_y;
    float left_X = -270;
    float right_X = 270;
	void Start () {
        scroll_Mode= Scroll_Mode.world_Scroll;
	}

    void Update()
    {
    }


    /// <summary>
    /// Each item goes into the shallower column, and ties go right. Example with a gap of 10 and
    /// heights 100, 80 and 120: the first item goes left at 0 (left_y 110). The second goes right
    /// at 0 (right_y 90). The third goes right at −90 (right_y 220), because 110 is not below 90.
    /// </summary>
    public void Arrangement( GameObject UI_Mitem,Scroll_Mode scroll_m)
    {
        scroll_Mode = scroll_m;
        switch (scroll_m)
        {
            case Scroll_Mode.world_Scroll:
                if (left_y == 0)
                {
                    float h = UI_Mitem.GetComponent<RectTransform>().sizeDelta.y;
                    UI_Mitem.GetComponent<RectTransform>().localPosition = new Vector3(-270, 0, 0);
                    left_y = h + Grid_Spacing.y;
                    SetgameObjectHeight(); 
                }
                else if (left_y < right_y)
                {
                    float h = UI_Mitem.GetComponent<RectTransform>().sizeDelta.y;
                    UI_Mitem.GetComponent<RectTransform>().localPosition = new Vector3(left_X, -left_y, 0);
                    left_y = left_y + h + Grid_Spacing.y;
                    SetgameObjectHeight();
                }
                else
                {
                    float h = UI_Mitem.GetComponent<RectTransform>().sizeDelta.y;
                    UI_Mitem.GetComponent<RectTransform>().localPosition = new Vector3(right_X, -right_y, 0);
                    right_y = right_y + h + Grid_Spacing.y;
                    SetgameObjectHeight(); 
                }
                break;
            case Scroll_Mode.comment_Scroll:
                // Example with a gap of 10: a first item of height 50 sits at 0 (Maximum.y 50). A
                // second item of height 30 sits at −60, and Maximum.y becomes 90, with no trailing
                // gap.
                if (Maximum.y == 0)
                {
                    float maxH = UI_Mitem.GetComponent<RectTransform>().sizeDelta.y;
                    UI_Mitem.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    Maximum.y = maxH;
                    SetgameObjectHeight(); 
                }
                else
                {

                    float cH = Maximum.y + Grid_Spacing.y;

                    UI_Mitem.GetComponent<RectTransform>().localPosition = new Vector3(0, -cH, 0);
                    Maximum.y = Maximum.y + UI_Mitem.GetComponent<RectTransform>().sizeDelta.y + Grid_Spacing.y;
                    SetgameObjectHeight();
                }
                break;
        }
    }

    /// <summary>
    /// Reads scroll_Mode, which Arrangement sets first. The width stays the same and the height
    /// becomes the deeper of the two columns.
    /// </summary>
    void SetgameObjectHeight()
    {
        switch (scroll_Mode)
        {
            case Scroll_Mode.world_Scroll:
                if (left_y < right_y)
                {
                    this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector3(gameObject.GetComponent<RectTransform>().sizeDelta.x, right_y);
                }
                else
                {
                    this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector3(gameObject.GetComponent<RectTransform>().sizeDelta.x, left_y);
                }
                    break;
            case Scroll_Mode.comment_Scroll:
                    this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector3(gameObject.GetComponent<RectTransform>().sizeDelta.x, Maximum.y);
                    break;
        
        }
       
    }


}
