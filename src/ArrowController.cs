/*
 * Tracks which wheel character the pointer touches. Each trigger entry by an Arrow-tagged object
 * dims the previous character, highlights the new one and plays a tick, and GetCurrentPointChar
 * reports the latest.
 */
using UnityEngine;

public class ArrowController : MonoBehaviour
{
    #region Fields

    WheelCharController previous;

    public Color offColor;
    public Color onColor;
    public AudioSource WheelTicSound;
    #endregion

    #region Methods

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Arrow")
        {
            if (previous)
            {
                previous.SetColor(offColor);
            }

            previous = coll.GetComponent<WheelCharController>();
            previous.SetColor(onColor);
            WheelTicSound.Play();
        }
    }

    /// <summary>
    /// Returns null until the first Arrow-tagged trigger has been entered.
    /// </summary>
    public WheelCharController GetCurrentPointChar()
    {
        return previous;
    }

    #endregion
}
