/*
 * Drives a Unity UI progress bar made of a fill Image, whose fillAmount is the progress, and an
 * optional Text label showing a count or a percentage. StarFullAnimation records the start and end
 * numerator and denominator and sets CurrentAnimTime to 0. Update then interpolates both values
 * over TotalAnimTime seconds and refreshes the fill and label each frame. At the end it snaps to
 * the end values, sets CurrentAnimTime back to -1 (idle) and fires OnAnimEnd. The label Text is
 * looked up only in Awake, from CachedLabel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using System;


namespace UnityEngine.UI
{
	[AddComponentMenu("UI/ProgressBar")]
	[RequireComponent(typeof(RectTransform))]
	public class ProgressBar : UIBehaviour
	{
		public delegate void AnimEndDelegate(GameObject animObj);

		public event AnimEndDelegate OnAnimEnd;

		int AnimNumeratorFrom;
		int AnimNumeratorTo;
		int AnimDenominatorFrom;
		int AnimDenominatorTo;
		Text CachedProgressText;
		public UnityEngine.GameObject CachedLabel;

		public float TotalAnimTime = 0.5f;
		public float CurrentAnimTime = -1;
		public bool bHideDenominator;
		public bool bPercentShow;
		public bool bFullProgressWhenHideDenominator = true;//配合bHideDenominator 使用 bHideDenominator true时 进度条满

		
		Image img;

		/// <summary>
		/// Offset added to both numbers in the label; only StarGrowAnimationChangePrecentShow sets
		/// it and nothing resets it, so later animations keep using it.
		/// </summary>
		float pbStartBaseCount;

		protected ProgressBar()
		{
		}

		/// <summary>
		/// Keeps the denominator fixed at the total while the numerator moves from start to target.
		/// </summary>
		public void StarGrowAnimation(int InStartCount,int InTargetCount,int InTotalCount)
		{	
			StarFullAnimation(InStartCount,InTargetCount,InTotalCount,InTotalCount);
		}

		// 调整label的文字显示 加入开始偏移值 反映到label
		public void StarGrowAnimationChangePrecentShow(int InStartCount, int InTargetCount, int InTotalCount, float PrecetLabelStartBaseCount)
        {
			this.pbStartBaseCount = PrecetLabelStartBaseCount;
            StarFullAnimation(InStartCount, InTargetCount, InTotalCount, InTotalCount);
        }

        public void RegisterEndDel(LuaInterface.LuaFunction func)
		{
			this.OnAnimEnd += (delegate(UnityEngine.GameObject go)
			{
				func.Call(go);
			});
		}

		/// <summary>
		/// Percent mode floors the ratio, so 3 of 8 gives 0.375 and shows 37%, and any numerator at
		/// or above the denominator shows 100%. Count mode with an offset of 10 turns 3 and 8 into
		/// 13/18.
		/// </summary>
		void UpdateProgressText(int InNumerator,int InDenominator, float PrecetLabelStartBaseCount = 0)
		{
			if(CachedProgressText != null)
			{
				if(bPercentShow)
				{
					if(InNumerator >= InDenominator)
                    {
                        CachedProgressText.text = "100%";
                    }
                    else
                    {
                        float val = ((float)InNumerator) / InDenominator;
                        CachedProgressText.text = (Mathf.FloorToInt(Mathf.Clamp(val, 0, 1) * 100)).ToString() + "%";
                    }
				}
				else
				{
						CachedProgressText.text = Convert.ToString(InNumerator + PrecetLabelStartBaseCount);
					if(!bHideDenominator)
					{
                        CachedProgressText.text += "/" + Convert.ToString(InDenominator + PrecetLabelStartBaseCount);
                    }
					else if(bFullProgressWhenHideDenominator)
                    {
                        fProgress = 1;
                    }
				}
			}
		}

		public void SetNumeratorDenominator(int InNumerator,int InDenominator)
		{
			fProgress = (float)InNumerator / (float)InDenominator;

			// Called without the label offset, so the text shows the raw numbers.
			UpdateProgressText(InNumerator,InDenominator);
		}


		public void StarFullAnimation(int InAnimNumeratorFrom,int InAnimNumeratorTo,int InAnimDenominatorFrom,int InAnimDenominatorTo)
		{
			this.AnimNumeratorFrom = InAnimNumeratorFrom;
			this.AnimNumeratorTo = InAnimNumeratorTo;
			this.AnimDenominatorFrom = InAnimDenominatorFrom;
			this.AnimDenominatorTo = InAnimDenominatorTo;
			CurrentAnimTime = 0;

			// The fill moves to the clamped start ratio right away instead of waiting for the
			// first frame.
			fProgress = Mathf.Clamp(Convert.ToSingle(AnimNumeratorFrom) / Convert.ToSingle(AnimDenominatorFrom),0,1);

			UpdateProgressText(this.AnimNumeratorFrom,this.AnimDenominatorFrom, pbStartBaseCount);
		}

        void Awake()
        {
            if(this.CachedLabel != null)
            {
                this.CachedProgressText = this.CachedLabel.GetComponent<Text>();
            }
        }
        // Update is called once per frame
        void Update()
		{
			if((CurrentAnimTime >= 0))
			{
				CurrentAnimTime += Time.deltaTime;

				float Numerator;
				float Denominator;
				// The animation finishes on the first frame past TotalAnimTime, so a TotalAnimTime
				// of 0 ends on the next frame.
				if(CurrentAnimTime > TotalAnimTime)
				{
					CurrentAnimTime = -1;

					Numerator = AnimNumeratorTo;
					Denominator = AnimDenominatorTo;
					fProgress = Mathf.Clamp(Numerator / Denominator, 0, 1);

					if(OnAnimEnd != null)
					{
						// Listeners are dropped after one firing, so each animation needs its
						// listeners registered again; those registered during the firing stay.
						AnimEndDelegate onAnimEnd = OnAnimEnd;
						OnAnimEnd = null;
						onAnimEnd(this.gameObject);
					}
				}
				else
				{
					// Example: over 0.5 s from 2/10 to 6/10, at 0.25 s the numerator is 4 and the
					// fill is 0.4.
					Numerator = Mathf.Lerp(AnimNumeratorFrom,AnimNumeratorTo,CurrentAnimTime/TotalAnimTime);
					Denominator = Mathf.Lerp(AnimDenominatorFrom,AnimDenominatorTo,CurrentAnimTime/TotalAnimTime);

					fProgress = Mathf.Clamp(Numerator / Denominator, 0, 1);
	            }

            	// Convert.ToInt32 rounds the interpolated values to the nearest integer, with
            	// halves going to the even one, before they reach the label.
            	UpdateProgressText(Convert.ToInt32(Numerator),Convert.ToInt32(Denominator), pbStartBaseCount);
			}
        }

        /// <summary>
        /// Reads and writes fillAmount on the bar image; with no image, reads give 0 and writes are
        /// ignored.
        /// </summary>
        public float fProgress
		{
			get
			{
				Image imgUnit = getBarImage();

				if(imgUnit != null)
					return imgUnit.fillAmount;

				return 0;
			}
			set
			{
				Image imgUnit = getBarImage();

				if(imgUnit != null)
					getBarImage().fillAmount = value;
			}
				
		}

		/// <summary>
		/// Looks up the image once and caches it. It uses a child named Bar, or BarLose when Bar is
		/// inactive in the hierarchy, or else the first child's Image when no named child is found.
		/// Once an image is cached it is never looked up again, so later changes to which child is
		/// active are not followed.
		/// </summary>
		Image getBarImage()
		{
				if(img == null)
				{
					Transform trans = transform.Find ("Bar");

					if(trans != null && !trans.gameObject.activeInHierarchy) 
                    {
                        trans = transform.Find("BarLose");
                    }

					if(trans != null)
					{
                        img = trans.gameObject.GetComponent<Image>();
                    }

					if(trans == null && ( transform.childCount )> 0)//用特殊的资源 特殊的层级模式 
					{
						
						img = transform.GetChild(0).GetComponent<Image>();
					}

				}
			
				return img;
		}

		protected override void OnDestroy()
        {
            base.OnDestroy();
            // Drops any listeners that are still registered.
            OnAnimEnd = null;
        }
    }

}
