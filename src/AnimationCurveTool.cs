/*
 * Moves a RectTransform vertically along an AnimationCurve. Play stores the start value and resets
 * the clock, and the Invoke'd delayPaly sets the start flag after m_fDelayTime seconds. From then
 * on, Update sets the anchored y to curve(t) × start value each frame until the duration has
 * elapsed and OnCompleted fires.
 */
using System;
using UnityEngine;

public class AnimationCurveTool : MonoBehaviour {
    [SerializeField]
    AnimationCurve _Curve;

    [SerializeField]
    float _Duration;

    [SerializeField]
    RectTransform _rectTrans;

    public Action OnCompleted;
    bool m_isStart;
    float m_dCurTime;
    float m_fStartValue;
    float m_fEndValue;

    public bool UseInspector = true;
    public float m_fDelayTime;

    float m_fEvaluateValue;

    void Awake ()
    {
        
    }

    public void Play(float from, float to, float duration)
    {
        // When UseInspector is true, the serialized _Duration is kept and the duration argument is
        // ignored.
        if (!UseInspector)
        {
            _Duration = duration;
        }
        
        
        m_fStartValue = from;
        m_fEndValue = to;
        m_dCurTime = 0;

        Invoke("delayPaly", m_fDelayTime);
    }
    void delayPaly()
    {
        m_isStart = true;
    }

    public void Evaluate (float value)
    {
        // Unlike Update, this scales the curve by the rect's own height rather than by the value
        // passed to Play.
        _rectTrans.anchoredPosition3D = new Vector3 (_rectTrans.anchoredPosition3D.x, _Curve.Evaluate (value)*_rectTrans.sizeDelta.y, 0); 
    }

    void Update ()
    {

        if (!m_isStart)
        {
            return;
        }
            

        // Time advances at one tenth of real time, so a _Duration of 1 takes about 10 seconds of
        // frames.
        m_dCurTime += (Time.deltaTime/10) ;

        if (m_dCurTime > _Duration)
        {
            
            m_isStart =false;

            // OnCompleted runs before the final position is set below, so it still sees the
            // previous frame's y.
            if (OnCompleted!=null)
            {
                OnCompleted();
            }
            // Clamping lets the block below run once more with t = 1, which lands on the curve's
            // end value.
            m_dCurTime =_Duration;
            
        }

        if (m_dCurTime <= _Duration)
        {
            m_fEvaluateValue = _Curve.Evaluate (Mathf.Lerp (0, 1, m_dCurTime / _Duration));
            _rectTrans.anchoredPosition3D = new Vector3 (_rectTrans.anchoredPosition3D.x, m_fEvaluateValue*m_fStartValue, 0);
        }


        
    }

}
