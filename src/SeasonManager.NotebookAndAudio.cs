using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Security.Cryptography;
using System.Text;


public partial class SeasonManager : MonoBehaviour{
    
    public void DoneNotebook()
    {
        MakeButtonsInteract(true);
        
        
        btnNBExit.SetActive(false);
        btnNBExit.SetActive(true);


        UINotebook.GetComponent<CanvasGroup>().alpha = 0;
        UINotebook.GetComponent<CanvasGroup>().interactable = false;
        UINotebook.GetComponent<CanvasGroup>().blocksRaycasts = false;

        UICoach.GetComponent<CanvasGroup>().alpha = 1;
        UICoach.GetComponent<CanvasGroup>().interactable = true;
        UICoach.GetComponent<CanvasGroup>().blocksRaycasts = true;

        bgPanel.SetActive(true);
        pnlBottomOnly.SetActive(true);
    }

    public void ChangeMumsPapers(bool changeMum)
    {
        mumsPapers = changeMum;
    }

    public bool GetMumsPapers()
    {
        return mumsPapers;
    }
    public void ChangeMumNote(bool chngNote)
    {
        mumNote = chngNote;
        if (mumNote == true && nbookOpen == false)
        {
            txtBtnViewNotebook.text = "View note";
            btnViewNotebook.SetActive(true);
        }
    }

    public void OpenNotebook()
    {
        nbookOpen = true;
        nbookLost = 0;
        btnViewNotebook.SetActive(true);
    }
    public bool CheckGreyAnthony()
    {
        return greyAnthony3;
    }

    public bool CheckGroove2()
    {
        return week2Groove;
    }


    /// <summary>
    /// Switches the current audio to the new audio.
    /// </summary>
    /// <param name="newClip">New clip to play.</param>
 
    public void ChangeAudio(string newClip)
    {
        Debug.Log("changing audio:");
        Debug.Log("audio1: " + (audio1.clip).name);
        Debug.Log("audio2: " + (audio2.clip).name);
        Debug.Log("newclip: " + newClip);

        //figure out which clip is playing
        if (audio1.isPlaying == true)
        {

            Debug.Log("playing audio1");
            //if this is the same audio already playing, just return
            if (audio1.clip.name == newClip)
            {
                return;
            }

            audio2.clip = Resources.Load("Audio/" + newClip, typeof(AudioClip)) as AudioClip;
            audio2.volume = 0;

            if (musicTransition != null)
            {
                StopCoroutine(musicTransition);
            }


            if (musicOn == true)
            {
                Debug.LogError("calling CrossFade");
                musicTransition = CrossFadeAudio(audio1, audio2, 2.0f, 1.0f);
                StartCoroutine(musicTransition);
            }
            else
            {
                Debug.LogError("music off, but playing anyway");
                audio1.Stop();
                audio2.Play();
            }

        }
        else if (audio2.isPlaying == true)
        {
            Debug.Log("playing audio2");
            //if this is the same audio already playing, just return
            if (audio2.clip.name == newClip)
            {

                return;
            }

            audio1.clip = Resources.Load("Audio/" + newClip, typeof(AudioClip)) as AudioClip;
            audio1.volume = 0;

            if (musicTransition != null)
            {
                StopCoroutine(musicTransition);
            }



            if (musicOn == true)
            {
                Debug.LogError("calling CrossFade");
                musicTransition = CrossFadeAudio(audio2, audio1, 2.0f, 1.0f);
                StartCoroutine(musicTransition);
            }
            else
            {
                Debug.LogError("music off, but playing anyway");
                audio2.Stop();
                audio1.Play();
            }
            

        }
    }

    public bool CheckAudio(string audioName)
    {
        bool isPlaying = false;

        if (audio1.isPlaying)
        {
            Debug.LogError("currently playing " + audio1.clip.name);
            if (audio1.clip.name == audioName)
            {
                isPlaying = true;
            }
        }
        else
        {
            Debug.LogError("currently playing " + audio2.clip.name);
            if (audio2.clip.name == audioName)
            {
                isPlaying = true;
            }
        }

        return isPlaying;
    }

    IEnumerator CrossFadeAudio(AudioSource audioSource1, AudioSource audioSource2, float crossFadeTime, float audioSource2VolumeTarget)
    {

        string debugStart = "<b><color=red>ERROR:</color></b> ";

        //just so we don't get caught in an infinite loop somewhere
        int maxLoopCount = 1;
        int loopCount = 0;
        float startAudioSource1Volume;

        startAudioSource1Volume = audioSource1.volume;

        //lets check that both audio sources exist
        if (audioSource1 == null || audioSource2 == null)
        {
            Debug.Log(debugStart + transform.name + ".EngineControler.CrossFadeAudio recieved NULL value." +
                                    "\n*audioSource1=" + audioSource1 +
                                    "\n*audioSource2=" + audioSource2, this.gameObject);
            yield return null;
        }
        else
        {
            //set volume and play the second audio source
            audioSource2.volume = 0;
            audioSource2.Play();
            Debug.Log(audioSource2.isPlaying);

            while (audioSource1.volume > 0f && audioSource2.volume < audioSource2VolumeTarget && loopCount < maxLoopCount)
            {

                //decrease the volume, increase the other so we don't mind if the audio samples are different length
                audioSource1.volume -= startAudioSource1Volume * Time.deltaTime / crossFadeTime;
                audioSource2.volume += audioSource2VolumeTarget * Time.deltaTime / crossFadeTime;
                yield return null;
            }

            //OK, the song is cross-faded, reset the first audiosource to be ready for the next song and back to its initial volume
            audioSource1.Stop();
            audioSource1.volume = startAudioSource1Volume;


            Debug.Log("Done with first audiosource");
            Debug.Log(audioSource2.isPlaying);

        }
        Debug.Log("audio1: " + audio1.clip);
        Debug.Log("audio2: " + audio2.clip);
        Debug.Log("audioSource1: " + audioSource1.clip);
        Debug.Log("audioSource2: " + audioSource2.clip);
    }

    /// <summary>
    /// Fades the out the given audio.
    /// </summary>
    /// <param name="audioSource">Audio source.</param>
    /// <param name="FadeTime">Fade time.</param>
    public static IEnumerator FadeOut(AudioSource audioSource, float FadeTime)
    {

        float startVolume = audioSource.volume;

        float adjustedVolume = startVolume;
        // increment the volume down to 0 
        while (adjustedVolume > 0)
        {
            adjustedVolume -= startVolume * Time.deltaTime / FadeTime;
            audioSource.volume = adjustedVolume;
            Debug.Log(adjustedVolume);
            yield return null;
        }

        audioSource.Stop();
        audioSource.volume = startVolume;
    }

    /// <summary>
    /// Fades the in given audio.
    /// </summary>
    /// <param name="audioSource">Audio source.</param>
    /// <param name="volumeTarget">Volume target.</param>
    /// <param name="FadeTime">Fade time.</param>
    public static IEnumerator FadeIn(AudioSource audioSource, float volumeTarget, float FadeTime)
    {
        // start with volume at 0, start playing the audio
        audioSource.volume = 0;
        audioSource.Play();

        // increment the volume up to the given target 
        while (audioSource.volume < volumeTarget)
        {
            audioSource.volume += volumeTarget * Time.deltaTime / FadeTime;
            yield return null;
        }
    }
    
    public void MusicOnOff()
    {
        if (musicOn == true)
        {
            musicOn = false;
            if (audioOpening.isPlaying)
            {
                audioOpening.volume = 0;
            }
            if (audio1.isPlaying)
            {
                audio1.volume = 0;
            }
            if (audio2.isPlaying)
            {
                audio2.volume = 0;
            }
        }
        else
        {
            musicOn = true;
            if (audioOpening.isPlaying)
            {
                audioOpening.volume = 1;
            }
            if (audio1.isPlaying)
            {
                audio1.volume = 1;
            }
            if (audio2.isPlaying)
            {
                audio2.volume = 1;
            }
        }
    }
    

    public string decryptData(string toDecrypt)
    {
        //This key has to be the same as the key used in the encrypt script
        byte[] key = Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
        byte[] toDecryptArray = System.Convert.FromBase64String(toDecrypt);
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = key;
        rDel.Mode = CipherMode.ECB;
        //Padding used might depend on what was used during encryption!
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);

        return Encoding.UTF8.GetString(resultArray);

    }
}
