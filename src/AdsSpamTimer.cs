/*
 * Keeps one persistent object whose showAd flag gates ads by time. The flag is false for 20
 * seconds after the first Awake, then true. It turns false again for 35 seconds each time
 * StartAdTimer runs.
 */
using UnityEngine;
using System.Collections;

public class AdsSpamTimer : MonoBehaviour
{
    #region Fields

    public bool showAd;

    private static AdsSpamTimer instance;

    private static int timeFromStart = 20;

    private static int timeBetweenAds = 35;

    #endregion

    #region Methods

    #region GetterSetters

    public static AdsSpamTimer Instance
    {
        get
        {
            return instance;
        }
    }

    #endregion

    void OnLevelWasLoaded()
    {
    }

    void Awake()
    {
        Application.targetFrameRate = 60;

        // A second copy, such as one placed in a reloaded scene, destroys itself before starting a
        // timer, so the first instance keeps its flag.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);

            return;
        }
        else
        {
            instance = this;
        }


        StartCoroutine(StartingGameAdTimer());

        DontDestroyOnLoad(gameObject);
    }

    public void StartAdTimer()
    {
        StartCoroutine(AdTimer());
    }

    IEnumerator AdTimer()
    {
        showAd = false;

        yield return new WaitForSeconds(timeBetweenAds);

        showAd = true;
    }
    IEnumerator StartingGameAdTimer()
    {
        showAd = false;

        yield return new WaitForSeconds(timeFromStart);

        showAd = true;
    }
    #endregion
}
