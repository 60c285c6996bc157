/*
 * Plays a random cat sound through an AudioSource added to its object at start, and hides the
 * object in OnFinish.
 */
using UnityEngine;

// Random play cat sound effect.
public class CatRandomSoundEffect : MonoBehaviour
{
    AudioSource audio;
    private string CatEffectPath = "cat";
    void Start()
    {
        if (audio == null)
        {
            audio = gameObject.AddComponent<AudioSource>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void RandomCatSoundEffect()
    {
        // The upper bound is excluded, so paths run cat4 to cat8.
        int index = Random.Range(4, 9);
        string path = CatEffectPath + index;
        LuaFramework.LuaHelper.GetSoundManager().PlaySoundEffectByOtherAudioSource(path, "SoundEffect", audio, false);
    }

    void OnFinish()
    {
        gameObject.SetActive(false);
    }
}
