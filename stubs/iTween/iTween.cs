// Stand-in for the iTween tweening library: MoveTo over frames with the hash keys the game passes
// (position, delay, time, easeType, oncomplete, oncompletetarget); keys are read case-insensitively.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutCubic }

    Vector3 from, to;
    /// <summary>
    /// A missing time key leaves 0, which jumps straight to the target; real iTween defaults to one
    /// second.
    /// </summary>
    float delay, time, elapsed = -1f;
    /// <summary>
    /// Unset easetype means linear here; real iTween defaults to easeOutExpo.
    /// </summary>
    EaseType easeType = EaseType.linear;
    string oncomplete;
    GameObject oncompletetarget;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        foreach (DictionaryEntry e in args)
        {
            switch (((string)e.Key).ToLowerInvariant())
            {
                case "position": tween.to = (Vector3)e.Value; break;
                case "delay": tween.delay = System.Convert.ToSingle(e.Value); break;
                case "time": tween.time = System.Convert.ToSingle(e.Value); break;
                case "easetype": tween.easeType = (EaseType)e.Value; break;
                case "oncomplete": tween.oncomplete = (string)e.Value; break;
                case "oncompletetarget": tween.oncompletetarget = (GameObject)e.Value; break;
            }
        }
        if (tween.oncompletetarget == null) tween.oncompletetarget = target;
    }

    void Update()
    {
        if (elapsed < 0f)
        {
            delay -= Time.deltaTime;
            if (delay > 0f) return;
            from = transform.position;
            elapsed = 0f;
        }
        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        if (easeType == EaseType.easeOutCubic) t = 1f - (1f - t) * (1f - t) * (1f - t);
        transform.position = elapsed < time ? Vector3.Lerp(from, to, t) : to;
        if (elapsed < time) return;
        Destroy(this);
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }
}
