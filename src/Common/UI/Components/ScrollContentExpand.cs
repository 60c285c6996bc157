/*
 * Drives a vertical ScrollRect whose rows are pooled GameObjects in ContentItemList. It maps
 * between data indices (contentIndex) and the indices of rows currently shown (_showIndex), and
 * script reaches it through the public methods here. Init must run once before the rest: it caches
 * the viewport and content RectTransforms, disables the content's ContentSizeFitter, records
 * TotalCnt and the extend direction, then calls InitComplete. Row heights live in _cellSizes and
 * are written by SetHeights or SetHeight, and SetToTop, ResortPos and TweenVerticlePosition read
 * them to place rows and size the content. Callers learn that a row was rebound or scrolled away
 * through onResetItem listeners and the two Action callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System;

/// <summary>
/// 功能同UI库的ScrollContent组件，但是是展开类型的，是从后往前添加。提供代码动态调用，同时优化了重新打开界面的提示。
/// </summary>
namespace Common.UI.Components
{
    [RequireComponent(typeof(ScrollRect))]
    public partial class ScrollContentExpand : MonoBehaviour
    {
        #region field

        // INSPECTOR FIELD
        [Tooltip("tween的时间多少，必须大于0")]
        public float tweenSpeed = 0.4f;

        /// <summary>
        /// Set by ResortPos to whether the ScrollRect's vertical velocity is positive at that
        /// moment; it is also writable from outside.
        /// </summary>
        public bool IsDrag { get; set; }
        /// <summary>
        /// Created on demand by AddResetItemListener, so it can be null until a listener is added;
        /// OnDestroy clears its listeners.
        /// </summary>
        public OnResetItemEvent onResetItem;
        public OnInitCompleteEvent onInitComplete;
        // 当右滑到底部然后ScrollLeft到左边的时候，就会执行这个事件。传递出去滑倒的列表对应的ContentItemList的index。
        public System.Action<int> onScrollOutRemoveAsycnTask;

        // 整个列表使用Tween移动时候的事件。传出当前实际ContentItemList的index对应的contentIndex列表。
        public System.Action<List<int>> onRepositionOutRemoveAsycnTask;

        // 如果勾选了bUseTopOffSet那么当有多个列表的时候，预留的空间，会根据顶部的padding来裁剪。
        public bool bUseTopOffSet;

        /// <summary>
        /// Init reads this ScrollRect's viewport and content, so it must be non-null by then; every
        /// scroll call below goes through it.
        /// </summary>
        private ScrollRect _scrollRect;
        public ScrollRect scrollRect { get { return _scrollRect; } }

        //--------------------START----------------------
        public List<GameObject> ContentItemList;
        /// <summary>
        /// These private aliases only read the public members and hold no copy, so a list assigned
        /// to ContentItemList from outside is seen at once by every method that uses
        /// _contentItemList.
        /// </summary>
        private List<GameObject> _contentItemList { get { return ContentItemList; } }

        /// <summary>
        /// Data index bound to each pooled item, in ContentItemList order; ResortPos searches it
        /// with IndexOf, where -1 means the data row has no item.
        /// </summary>
        public List<int> ContentIndexList { get; private set; }
        private List<int> _contentIndexList { get { return ContentIndexList; } }

        /// <summary>
        /// Written by Init and by the Lua setter, and read back through _isExtendBefore.
        /// </summary>
        public bool IsExtendBefore;
        private bool _isExtendBefore { get { return IsExtendBefore; } }

        //-----------------END-----------------------

        #endregion

        #region LUA_FUNC
     
        public float GetTweenSpeed()
        {
            return tweenSpeed;
        }

        public float GetPaddingTop()
        {
            return GetPadding().Top;
        }

        /// <summary>
        /// The index is checked against _showIndex as given, with no conversion between shown and
        /// data indices.
        /// </summary>
        public bool IsInShowList(int index)
        {
            return _showIndex.Contains(index);
        }

        public void Init(int totalCnt, bool isExtendBefore, float showHeight)
        {
            // Used only as text in the error log below.
            string callFunc = "void Init(int totalCnt, bool isExtendBefore, float showHeight)";
            // A second Init before release logs and returns, so TotalCnt, ShowHeight and the
            // direction from the first call stay unchanged.
            if (_hasInit)
            {
                Logout.Log("没有释放，调用了Init函数，进去了reInit函数中");
                return;
            }
            // A negative count is logged as an error and clamped, so Init(-3, ...) behaves as
            // Init(0, ...).
            if (totalCnt < 0)
            {
                Logout.LogErrorFormat("在{0}函数的执行环境中，totalCnt < 0,设置为0", callFunc);
                totalCnt = 0;
            }

            // Negative heights become 0; a ShowHeight of 0 later selects the loop branch in
            // SetToTop.
            showHeight = Mathf.Max(0, showHeight);
            ShowHeight = showHeight;

            // Turned off so layout does not resize the content over the sizeDelta changes this
            // component makes.
            _contentSizeFitter = _scrollRect.content.GetComponent<ContentSizeFitter>();
            _contentSizeFitter.enabled = false;

            _viewPortRectTransfrom = _scrollRect.viewport;
            _contentRect = _scrollRect.content;

            // On a missing viewport the method returns before _hasInit is set, so a later Init can
            // still run; the size fitter stays disabled.
            if (_viewPortRectTransfrom == null)
            {
                Logout.LogErrorFormat("如果 IsExtend == true, 则scroll.viewPort需要制定一个区域，不然没法正确展示");
                return;
            }

            // 初始化各个状态位
            IsExtendBefore = isExtendBefore;
            // With isExtendBefore true the resting normalized position is 1 (top), otherwise 0
            // (bottom).
            mShowVerticalNormalizedPosition = IsExtendBefore ? 1 : 0;
            TotalCnt = totalCnt;
            IsRun = false;
            _hasInit = true;

            // Called last, once _hasInit is true and every state field above is set.
            InitComplete();
        }

        public void SetHeights(float[] heights)
        {
            // The lengths must match exactly; with 3 heights for 4 rows the call logs and leaves
            // all 4 old values in place.
            if (heights.Length != _cellSizes.Count)
            {
                Logout.LogErrorFormat(gameObject.name + ":heights.Length != DataCount.  heights.Length:{0} DataCount:{1}", heights.Length, _cellSizes.Count);
                return;
            }
            for (int i = 0; i < heights.Length; i++)
            {
                SetHeight(i, heights[i]);
            }
        }

        public void SetHeight(int index, float height)
        {
            // index must lie within _cellSizes, or the List indexer throws; nothing is laid out
            // here, so a repositioning call is needed before the new height shows.
            _cellSizes[index] = height;
        }

        public float GetCurVerticlePos(int triggerCount)
        {
            return GetCurVerticlePosition(triggerCount);
        }

        public float GetContentTotalHeight()
        {
            return TotalSize;
        }

        /// <summary>
        /// 刷新数量，从0位置开始进行遍历Item，重新设置其位置，如果没有了那么将进行隐藏
        /// </summary>
        /// <param name="count">需要显示的ContentItemList的数量</param>
        public void RefreshCount(int count, int newTotalCount)
        {
            // count must not exceed the pool size; otherwise the call logs and nothing is reset.
            if (count > _contentItemList.Count)
            {
                Logout.LogErrorFormat("你设置的数量，比原来的一调用Init函数的时候用的传入的还大，出错了 count：{0}，ContentItemList.Count:{1}", count, _contentItemList.Count);
                return;
            }
          
            // Every pooled item is hidden, the content height is zeroed, the tween and inertia are
            // stopped and the search start goes back to 0, so the list stays empty until items are
            // reset against newTotalCount.
            for (int curShowIndex = 0; curShowIndex < _contentItemList.Count; curShowIndex++)
            {
                _contentItemList[curShowIndex].SetActive(false);
            }

            _rect.sizeDelta = new Vector2(_rect.sizeDelta.x, 0);
            IsRun = false;
            mVerticlePosTween.ResetSetting();
            _scrollRect.StopMovement();
            _searchIndex = 0;
            TotalCnt = newTotalCount;
        }

        /// <summary>
        /// 添加调用ResetVerticalContentItem函数的调用事件
        /// </summary>
        public void AddResetItemListener(UnityAction<GameObject, int> call)
        {
            if (onResetItem == null) onResetItem = new OnResetItemEvent();
            onResetItem.AddListener(call);
        }

        /// <summary>
        /// 移除所有添加进来的调用ResetVerticalContentItem函数的调用事件
        /// </summary>
        public void RemoveAllResetItemListener()
        {
            if (onResetItem == null) return;
            onResetItem.RemoveAllListeners();
        }

        public void RegisterScrollOutEvent(System.Action<int> e)
        {
            // Plain assignment: registering replaces any earlier callback instead of adding to it.
            onScrollOutRemoveAsycnTask = e;
        }

        /// <summary>
        /// 移除onScrollOutRemoveAsycnTask, 当toggle的时候，bRemove出去，然后bAdd中赋值
        /// </summary>
        public void RemoveScrollOutEvent()
        {
            onScrollOutRemoveAsycnTask = null;
        }

        public void RegisterRepositionOutEvent(System.Action<List<int>> e)
        {
            onRepositionOutRemoveAsycnTask = e;
        }

        /// <summary>
        /// 移除onRepositionOutRemoveAsycnTask, 当toggle的时候，bRemove出去，然后bAdd中赋值
        /// </summary>
        public void RemoveRepositionOutEvent()
        {
            onRepositionOutRemoveAsycnTask = null;
        }

        public void ScrollToBottom(float normalizePosX)
        {
            // StopMovement runs first so leftover inertia does not drag the view off the new
            // position; in ScrollRect's normalized space y 0 is the bottom.
            _scrollRect.StopMovement();
            _scrollRect.normalizedPosition = new Vector2(normalizePosX, 0);
        }

        public void ScrollToTop(float normalizePosX)
        {
            // y 1 is the top in normalized space.
            _scrollRect.StopMovement();
            _scrollRect.normalizedPosition = new Vector2(normalizePosX, 1);
        }

        public void ScrollToPosition(float normalizePosX, float normalizePosY)
        {
            _scrollRect.StopMovement();
            _scrollRect.normalizedPosition = new Vector2(normalizePosX, normalizePosY);
        }

        /// <summary>
        ///  传进来的index是当前索引位置，是基于显示的这些个东西的索引来的。而不是从0开始索引，内部会自动转换一次，就是自动加上显示的个数
        /// </summary>
        public void ResetVerticalContentItem(GameObject item, int index, bool isNotifyEvent)
        {
            // The index is in shown-row terms and is converted to a data index before the item is
            // rebound.
            int dataContentIndex = ShowIndexToDataIndex(index);
            _resetItemIndex(item, dataContentIndex, isNotifyEvent);
        }

        public void RefreshAllContentItems()
        {
            for (int i = 0; i < _contentItemList.Count; i++)
            {
                // Item i is paired with _showIndex[i], so _showIndex must hold at least as many
                // entries as the pool; no listener is notified.
                _resetItemIndex(_contentItemList[i], _showIndex[i], false);
            }
        }
     
        /// <summary>
        /// 根据真实数据索引（contentIndex）传入的tween的位置，index必须符合真实索引。
        /// </summary>
        public void TweenVerticlePosition(int fromContentIndex, int toContentIndex, float time)
        {
            // Both content indices are turned into shown indices; if either is not among the shown
            // rows, both rows are rebuilt first so the target row exists.
            int fromIndex = DataIndexToShowIndex(fromContentIndex);
            int toIndex = DataIndexToShowIndex(toContentIndex);
            Logout.Log("from index:" + fromIndex + " toIndex:" + toIndex);
            if (!_showIndex.Contains(fromIndex) || !_showIndex.Contains(toIndex))
            {
                _resetVerticleContentItem(fromIndex);
                _resetVerticleContentItem(toIndex);
            }
            // The passed time is kept in _mTweenTime, while the tween itself is set up with
            // tweenSpeed and the target value from CalcToVerticleValue.
            _mTweenTime = time;
            mVerticlePosTween.ResetSetting(fromContentIndex, toContentIndex, CalcToVerticleValue(toContentIndex), tweenSpeed);
        }

        /// <summary>
        /// Content ex Set的时候对其需要先强制refresh content
        /// </summary>
        public void SetToTop(int contentIndex)
        {
            // The view jumps to the top first, and all items are hidden before rows are rebuilt
            // from the requested one.
            _scrollRect.normalizedPosition = new Vector2(0, 1);
            _searchIndex = DataIndexToShowIndex(contentIndex);
            foreach (var itemGo in _contentItemList)
            {
                itemGo.SetActive(false);
            }
            int showIndex = DataIndexToShowIndex(contentIndex);
            // With a ShowHeight region only one item is rebuilt, offset by GetFirstIndex.
            // Otherwise items are rebuilt from showIndex onward until the content is taller than
            // the viewport or the rows run out.
            if (ShowHeight != 0)
            {
                // 适配一个区域
                _resetVerticleContentItem(showIndex + GetFirstIndex());
            }
            else
            {
                // 如果一个区域都没有，必然尾部到顶部（考虑padding）的长度必然小于viewPort到顶部的高度，那么直接处理即可。
                for (int i = showIndex; i < _cellSizes.Count; i++)
                {
                    _resetVerticleContentItem(i);
                    if (_contentRect.sizeDelta.y > _viewPortRectTransfrom.rect.height) break;
                }
            }
            // 由于显示的都在底部所以，直接加上padding就行了。
            mShowVerticalNormalizedPosition = IsExtendBefore ? 1 : 0;
        }

        public Vector3 GetTopPosByIndex(int contentIndex)
        {
            int showIndex = DataIndexToShowIndex(contentIndex);
            // y is the shown row's top position plus the top padding, and x is the item anchor's
            // x.
            return new Vector3(_getAnchorX(), _getTopPosition(showIndex)+GetPadding().Top, 0);
        }
        #endregion

        #region UNITY_FUNC
        /// <summary>
        /// 摧毁掉，那么不需要进行垃圾回收。因为所有的内存分配回收，都在scrollrect里包含的content、itemtemplate里了。这些东西会随着scrollrect一起销毁掉
        /// </summary>
        public void OnDestroy()
        {
            RemoveAllResetItemListener();
            // The scroll listener is removed only while the application is playing; the tween is
            // killed in both cases.
            if (Application.isPlaying)
                _scrollRect.onValueChanged.RemoveListener(_onValueChangeEvent);
            mVerticlePosTween.Kill();
        }
        #endregion

        #region OTHER_FUN
        ///<summary>
        /// 根据数据List里的item进行排序，重置一下各个item的位置
        /// </summary>
        public void ResortPos(int destDataIndex)
        {
            // Running y offset that starts at 0 and goes negative as rows stack downward.
            float totalHeight = 0; // 向下的高度

            for (int index = 0; index < _cellSizes.Count; index++)
            {
                // The pooled object showing this data index, if any; hidden rows still count.
                int itemIndex = _contentIndexList.IndexOf(index);
                RectTransform itemTemplate = itemIndex < 0 ? null : ContentItemList[itemIndex].transform as RectTransform;
                Vector3 curPosition = itemTemplate == null ? Vector3.zero : itemTemplate.transform.localPosition;
                float height = _cellSizes[index];

                // Example with heights [100, 50, 80] and destDataIndex 1: row 0 gets y 0, row 1
                // gets y -100, and the total becomes -150. Row 2 is past the destination, so it
                // gets -150 + 80 = -70 and the total does not advance.
                if (index <= destDataIndex)
                {
                    curPosition.y = totalHeight;
                    totalHeight -= height;
                }
                else
                {
                    curPosition.y = totalHeight + height;
                }

                // Only rows that have a pooled item are moved; x and z keep the item's current
                // values.
                if (itemTemplate != null) itemTemplate.localPosition = curPosition;
            }

            // The current scroll velocity is sampled, then the content size is recomputed from the
            // new layout.
            IsDrag = _scrollRect.velocity.y > 0;
            InitContentSize();
        }

        public void ResetVerticlePosition(int index, float verticlePosition)
        {
            // The item for index is rebuilt first, then its local y is set directly, keeping its
            // anchored x and forcing z to 0.
            GameObject go = _resetVerticleContentItem(index);
            go.transform.localPosition = new Vector3((go.transform as RectTransform).anchoredPosition.x, verticlePosition, 0);
        }

        public void ReOffsetPositionY(float val)
        {
            // This moves the content, not the items; positive values move it up in anchored space.
            _contentRect.anchoredPosition += new Vector2(0, val);
        }

        public void ExtendContendHeight(float val)
        {
            // val is added to the current height, so a negative value shrinks the content.
            float oldHeight = _contentRect.sizeDelta.y;
            _contentRect.sizeDelta = new Vector2(_contentRect.sizeDelta.x, oldHeight + val);
        }

        /// <summary>
        /// 仅仅只Reset单个的内容，不影响整个列表
        /// </summary>
        public void RefreshContentItem(int index)
        {
            _resetVerticleContentItem(index);
        }
        #endregion
    }
}
