/*
 * Runs a drop-down menu. Clicking the main box clones one prefab entry per configured item under
 * this object and slides the entries down in a DOTween sequence. Closing slides them back up,
 * fades their text, destroys them and asks the parent GameMenuWidget to show its buttons again.
 * isbusy and comboboxItemArr together gate the calls: opening works only when idle and closed, and
 * closing only when idle and open.
 */
using DG.Tweening;
using UnityEngine;
using TMPro;

public class ComboBoxWidget : MonoBehaviour
{
    /// <summary>
    /// When true, each entry's click runs the action that ComboBoxDelegates returns for its
    /// itemDelegate; otherwise it runs the item's own ShowThisItem.
    /// </summary>
    public bool isCallback;

    //合并菜单物体
    public GameObject mainbox;
    //合并菜单文本
    public TextMeshPro text;
    //预创建物体
    public GameObject comboboxItemPrefab;
    //合并菜单项 通过设置合并菜单项的个数 来调整合并菜单能够展示的项数
    public ComboboxItem[] items;
    //模版实例集合
    [HideInInspector]
    public GameObject[] comboboxItemArr;
    /// <summary>
    /// Set while an open or close tween runs, and cleared by that sequence's end callback, so
    /// clicks during an animation are ignored.
    /// </summary>
    private bool isbusy;
    //每个菜单项目的间隔
    public float space;
    //每个菜单项目运动完成的时间
    public float interval;
    private void Start()
    {
        isbusy = false;
        // Null marks the menu as closed; clearing it here discards any serialized value, so the
        // first OpenCombobox is not blocked.
        comboboxItemArr = null;
        InitButtonCallback();
    }

    public void OpenCombobox()
    {
        if(isbusy || comboboxItemArr != null)
        {
            return;
        }

        if (comboboxItemPrefab == null)
        {
            LogManager.AddErrorLog(this.gameObject.name + " Combobox No ItemPrefa");
            return;
        }

        if (items == null || items.Length <= 0)
        {
            LogManager.AddErrorLog(this.gameObject.name + " Combobox No Data");
            return;
        }

        isbusy = true;
        comboboxItemArr = new GameObject[items.Length];

        Sequence tween = DOTween.Sequence();
        for (var i = 0; i < comboboxItemArr.Length; i++)
        {
            comboboxItemArr[i] = Instantiate(comboboxItemPrefab, transform, false);
            var itemSript = comboboxItemArr[i].GetComponent<SpriteBtn>();
            itemSript.text.text = items[i].itemText;
            if (isCallback)
            {
                itemSript.AddListener(ComboBoxDelegates.GetAction(items[i].itemDelegate));
            }
            else
            {
                itemSript.AddListener(items[i].ShowThisItem);
            }
            // Each item gets a back-reference to this widget when its entry is created.
            items[i].parent = this;
            // Every move is inserted at time 0 with duration interval*(i+1) and relative offset
            // -space*(i+1), so the entries fan out together and land evenly spaced; with space 0.5
            // and interval 0.1, the third entry drops 1.5 units over 0.3 s.
            tween.Insert(0, comboboxItemArr[i].transform.DOMoveY(-space * (i + 1), interval * (i + 1)).SetRelative().SetEase(Ease.Linear));
            if (i == comboboxItemArr.Length - 1)
            {
                // Appended after the last insert, the callback fires once the longest move ends,
                // and only then is isbusy released.
                tween.AppendCallback(OnCreateItemEndCallback);
            }
        }

    }

    private void OnCreateItemEndCallback()
    {
        isbusy = false;
    }

    public void CloseCombobox()
    {
        if (isbusy)
        {
            return;
        }

        if (comboboxItemArr == null || comboboxItemArr.Length <= 0)
        {
            return;
        }

        isbusy = true;
        Sequence tween = DOTween.Sequence();
        for (var i = 0; i < comboboxItemArr.Length; i++)
        {
            comboboxItemArr[i].GetComponent<SpriteBtn>().isTransScale = false; 
            // Reverses the open offsets with the same durations, so each entry returns to its
            // start while its text fades to zero.
            tween.Insert(0, comboboxItemArr[i].transform.DOMoveY(space * (i+1), interval * (i + 1)).SetRelative().SetEase(Ease.Linear));
            tween.Insert(0, comboboxItemArr[i].GetComponent<SpriteBtn>().text.DOFade(0, interval * (i + 1)).SetEase(Ease.Linear));
            if (i == comboboxItemArr.Length - 1)
            {
                tween.AppendCallback(OnMoveEndCallback);
            }
        }
    }




    private void OnMoveEndCallback()
    {
        for (var i = 0; i < comboboxItemArr.Length; i++) 
        {
            Destroy(comboboxItemArr[i].gameObject);
        }
        isbusy = false;
        comboboxItemArr = null;
        // Requires the parent object to carry a GameMenuWidget.
        transform.parent.GetComponent<GameMenuWidget>().ShowAllBtn();
    }

    private void InitButtonCallback()
    {
        if (mainbox != null)
        {
            mainbox.GetComponent<SpriteBtn>().AddListener(OpenCombobox);
        }
    }
    /// <summary>
    /// Writes the chosen text into the header if one is set, then closes; the close does nothing
    /// while a tween runs or when nothing is open.
    /// </summary>
    public void ShowItemStr( string _text)
    {
        if (text != null)
        {
            text.text = _text;
        }
        CloseCombobox();
    }
}
