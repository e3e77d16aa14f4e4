/*
 * Holds a static MusicCheck flag; the private MuteCheck mutes the UI camera's AudioSource when the
 * flag is true and unmutes it otherwise.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour
{
    public static bool MusicCheck;
    void Awake()
    {
    }

    void Update()
    {
    }

    private void MuteCheck()
    {
        if (!MusicCheck)
        {
            UICamera.mainCamera.GetComponent<AudioSource>().mute = false;
        }
        else if (MusicCheck)
        {
            UICamera.mainCamera.GetComponent<AudioSource>().mute = true;
        }
    }
}
