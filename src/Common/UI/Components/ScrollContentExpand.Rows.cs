using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Common.UI.Components
{
    [Serializable]
    public class OnResetItemEvent : UnityEvent<GameObject, int> { }

    [Serializable]
    public class OnInitCompleteEvent : UnityEvent { }

    /// <summary>
    /// The rows: TotalCnt rows, one height each in _cellSizes (by data index), stacked down from the
    /// content's top below the top padding in show order. Show index s holds data index s, or
    /// TotalCnt-1-s when IsExtendBefore (the last data on top). The pooled ContentItemList objects
    /// show the rows inside the viewport: object i holds show index _showIndex[i] and data index
    /// ContentIndexList[i], -1 while hidden; object s % pool size takes show index s.
    /// </summary>
    public partial class ScrollContentExpand
    {
        [Serializable]
        public class Padding
        {
            public float Top;
            public float Bottom;
        }

        public Padding padding = new Padding();

        private List<int> _showIndex = new List<int>();
        private List<float> _cellSizes = new List<float>();
        private bool _hasInit;
        private ContentSizeFitter _contentSizeFitter;
        private RectTransform _viewPortRectTransfrom;
        private RectTransform _contentRect;
        private RectTransform _rect { get { return _contentRect; } }
        private float mShowVerticalNormalizedPosition;
        private VerticlePosTween mVerticlePosTween;
        private int _searchIndex;
        private float _mTweenTime;

        private float ShowHeight { get; set; }
        private bool IsRun { get; set; }

        /// <summary>
        /// Rows added take the first pooled object's height until SetHeight(s) changes it.
        /// </summary>
        private int TotalCnt
        {
            get { return _cellSizes.Count; }
            set
            {
                float height = _contentItemList.Count > 0 ? (_contentItemList[0].transform as RectTransform).rect.height : 0;
                while (_cellSizes.Count > value) _cellSizes.RemoveAt(_cellSizes.Count - 1);
                while (_cellSizes.Count < value) _cellSizes.Add(height);
            }
        }

        /// <summary>
        /// Padding, rows and the space kept below them (ShowHeight, less the top padding when
        /// bUseTopOffSet), so that a row near the end can still be scrolled to the top.
        /// </summary>
        private float TotalSize
        {
            get
            {
                float size = padding.Top + padding.Bottom + (bUseTopOffSet ? Mathf.Max(0, ShowHeight - padding.Top) : ShowHeight);
                foreach (float h in _cellSizes) size += h;
                return size;
            }
        }

        void Awake()
        {
            _scrollRect = GetComponent<ScrollRect>();
            _scrollRect.onValueChanged.AddListener(_onValueChangeEvent);
            mVerticlePosTween = new VerticlePosTween(this);
            ContentIndexList = new List<int>();
            if (ContentItemList == null) ContentItemList = new List<GameObject>();
        }

        void Update()
        {
            mVerticlePosTween.Tick(Time.deltaTime);
        }

        private Padding GetPadding()
        {
            return padding;
        }

        private int ShowIndexToDataIndex(int showIndex)
        {
            return IsExtendBefore ? TotalCnt - 1 - showIndex : showIndex;
        }

        private int DataIndexToShowIndex(int dataIndex)
        {
            return ShowIndexToDataIndex(dataIndex);
        }

        /// <summary>
        /// Local y of a row's top in the content (0 at the content's top, going negative).
        /// </summary>
        private float _getTopPosition(int showIndex)
        {
            float y = -padding.Top;
            for (int s = 0; s < showIndex; s++) y -= _cellSizes[ShowIndexToDataIndex(s)];
            return y;
        }

        private float _getAnchorX()
        {
            return _contentItemList.Count > 0 ? (_contentItemList[0].transform as RectTransform).anchoredPosition.x : 0;
        }

        /// <summary>
        /// The content offset at which the first triggerCount rows have gone past the viewport's top.
        /// </summary>
        private float GetCurVerticlePosition(int triggerCount)
        {
            return -_getTopPosition(triggerCount) - padding.Top;
        }

        /// <summary>
        /// The first show index still (partly) below the viewport's top.
        /// </summary>
        private int GetFirstIndex()
        {
            int s = 0;
            while (s < TotalCnt - 1 && -_getTopPosition(s + 1) <= _contentRect.anchoredPosition.y) s++;
            return s;
        }

        /// <summary>
        /// The vertical normalized position that puts the row at the viewport's top.
        /// </summary>
        private float CalcToVerticleValue(int contentIndex)
        {
            float range = TotalSize - _viewPortRectTransfrom.rect.height;
            if (range <= 0) return 1;
            return 1 - Mathf.Clamp01(GetCurVerticlePosition(DataIndexToShowIndex(contentIndex)) / range);
        }

        private void InitContentSize()
        {
            _contentRect.sizeDelta = new Vector2(_contentRect.sizeDelta.x, TotalSize);
        }

        private void InitComplete()
        {
            ContentIndexList = new List<int>();
            _showIndex.Clear();
            foreach (GameObject item in _contentItemList)
            {
                item.SetActive(false);
                ContentIndexList.Add(-1);
                _showIndex.Add(-1);
            }
            InitContentSize();
            _scrollRect.normalizedPosition = new Vector2(0, mShowVerticalNormalizedPosition);
            if (onInitComplete != null) onInitComplete.Invoke();
        }

        /// <summary>
        /// Places the row's pooled object at the row, shows it and raises onResetItem.
        /// </summary>
        private GameObject _resetVerticleContentItem(int showIndex)
        {
            int i = _showIndex.IndexOf(showIndex);
            if (i < 0) i = showIndex % _contentItemList.Count;
            GameObject item = _contentItemList[i];
            item.transform.localPosition = new Vector3(_getAnchorX(), _getTopPosition(showIndex), 0);
            _resetItemIndex(item, ShowIndexToDataIndex(showIndex), true);
            InitContentSize();
            return item;
        }

        private void _resetItemIndex(GameObject item, int dataIndex, bool notify)
        {
            int i = _contentItemList.IndexOf(item);
            _showIndex[i] = DataIndexToShowIndex(dataIndex);
            ContentIndexList[i] = dataIndex;
            item.SetActive(true);
            if (notify && onResetItem != null) onResetItem.Invoke(item, dataIndex);
        }

        /// <summary>
        /// On each scroll: objects whose row left the viewport (or that were hidden) are freed and
        /// reported through onScrollOutRemoveAsycnTask; rows that came in are shown.
        /// </summary>
        private void _onValueChangeEvent(Vector2 pos)
        {
            if (!_hasInit) return;
            int first = GetFirstIndex();
            int last = first;
            float bottom = _contentRect.anchoredPosition.y + _viewPortRectTransfrom.rect.height;
            while (last + 1 < TotalCnt && -_getTopPosition(last + 1) < bottom) last++;
            for (int i = 0; i < _contentItemList.Count; i++)
            {
                int s = _showIndex[i];
                if (s < 0 || (s >= first && s <= last && _contentItemList[i].activeSelf)) continue;
                _contentItemList[i].SetActive(false);
                _showIndex[i] = -1;
                ContentIndexList[i] = -1;
                if (onScrollOutRemoveAsycnTask != null) onScrollOutRemoveAsycnTask(i);
            }
            for (int s = first; s <= last && s < TotalCnt; s++)
            {
                if (!_showIndex.Contains(s)) _resetVerticleContentItem(s);
            }
        }

        /// <summary>
        /// Moves the vertical normalized position over time (seconds) from the from-row's value to
        /// the target, then reports the rows held through onRepositionOutRemoveAsycnTask.
        /// </summary>
        private class VerticlePosTween
        {
            ScrollContentExpand owner;
            float from, to, time, elapsed = -1;

            public VerticlePosTween(ScrollContentExpand owner)
            {
                this.owner = owner;
            }

            public void ResetSetting()
            {
                elapsed = -1;
                owner.IsRun = false;
            }

            public void ResetSetting(int fromContentIndex, int toContentIndex, float toValue, float speed)
            {
                from = owner.CalcToVerticleValue(fromContentIndex);
                to = toValue;
                time = speed;
                elapsed = 0;
                owner.IsRun = true;
            }

            public void Kill()
            {
                ResetSetting();
            }

            public void Tick(float dt)
            {
                if (elapsed < 0) return;
                elapsed += dt;
                owner._scrollRect.verticalNormalizedPosition = Mathf.Lerp(from, to, time > 0 ? elapsed / time : 1);
                if (elapsed < time) return;
                ResetSetting();
                if (owner.onRepositionOutRemoveAsycnTask != null) owner.onRepositionOutRemoveAsycnTask(owner.ContentIndexList);
            }
        }
    }
}
