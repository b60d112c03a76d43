/*
 * Snaps a horizontal ScrollRect to five evenly spaced pages: dragging moves it freely, release
 * picks the nearest page as target, and undragged frames ease toward it. Buttons step pageIndex,
 * which SelectSkins reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollPanels : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public static ScrollPanels Instances;
    private ScrollRect scrollRect;
    private float[] pageArray = new float[] { 0, 0.25f, 0.5f, 0.75f, 1 };
    public float ScrollRectSpeed = 4;
    private float pageTargetPostion;//目标位置
    private bool isDrag;
    public int pageIndex;//记录当前的面板下标

    private void Awake()
    {
        Instances = this;
        scrollRect = GetComponent<ScrollRect>();
    }
    private void Start()
    {
    }

    private void Update()
    {
        if (!isDrag)
        {
           // Each frame covers a fraction deltaTime*speed of the remaining gap, about 0.067 at 60
           // fps with speed 4, so it approaches the target without landing exactly.
           scrollRect.horizontalNormalizedPosition = Mathf.Lerp(scrollRect.horizontalNormalizedPosition, pageTargetPostion, Time.deltaTime * ScrollRectSpeed);
        }
    }

    //开始拖拽
    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
    }

    //拖拽结束
    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
        float currentPostion = scrollRect.horizontalNormalizedPosition;
        //存储当前坐标与所有面板的差值
        int index = 0;
        //计算当前差值
        float offset = Mathf.Abs(pageArray[0] - currentPostion);
        for (int i = 1; i < pageArray.Length; i++)
        {
            float distance = Mathf.Abs(pageArray[i] - currentPostion);
            // Strict comparison keeps the lower index on a tie: 0.375 is 0.125 from both 0.25 and
            // 0.5 and snaps to page 1.
            if (distance < offset)
            {
                index = i;
                offset = distance;
            }
        }
        pageIndex = index;
        pageTargetPostion = pageArray[index];
    }

    //按钮向左滚动面板
    public void LeftScrollButton()
    {
        if (pageIndex > 0)
        { pageIndex -= 1; }
        pageTargetPostion = pageArray[pageIndex];

    }

    //按钮向右滚动面板
    public void RightScrollButton()
    {
        // Wraps from the last page (index 4 of five) back to 0, while the left button stops at 0.
        if (pageIndex < 4)
        { pageIndex += 1;} 
        else{
            pageIndex = 0;
        }
        pageTargetPostion = pageArray[pageIndex];
    }
}
