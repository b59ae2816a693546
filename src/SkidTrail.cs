using UnityEngine;
using System.Collections;

/// <summary>
/// Skid mark piece: once detached from its parent it stays for persistTime seconds, fades over
/// fadeDuration seconds, then destroys itself.
/// </summary>
public class SkidTrail : MonoBehaviour
{
    [SerializeField]
    private float persistTime;                                          // How long the skidmarks will remain
    [SerializeField]
    private float fadeDuration;                                         // How long it takes for the skidmarks to fade after they have persisted

    private float startAlpha;                                           // The alpha level that the skidmarks will start at


    /// <summary>
    /// Checks once a second. Nothing fades while the mark still has a parent, and the loop only
    /// ends when the object is destroyed.
    /// </summary>
    private IEnumerator Start()
    {
        //continuosly run the following IEnumerator
        while (true)
        {
            //wait for 1 second
            yield return new WaitForSeconds(1.0f);
            //if the object doesnt have a transform parent
            if (transform.parent == null)
            {
                //take a variable  from the renderer to get the start color
                Color startCol = GetComponent<Renderer>().material.color;

                //wait for the desired time before fading
                yield return new WaitForSeconds(persistTime);

                //store the current time in a local variable
                float t = Time.time;

                //repeat the following while the fade duration has not yet passed
                while (Time.time < t + fadeDuration)
                {
                    //stores how far the fade has progressed (0 to 1)
                    float i = Mathf.InverseLerp(t, t + fadeDuration, Time.time);
                    //recalculates the color
                    //decreases the alpha value according to the time
                    GetComponent<Renderer>().material.color = startCol * new Color(1, 1, 1, 1 - i);
                    // Steps once per frame. With fadeDuration 2, one second in gives i = 0.5, so
                    // alpha is half its start while RGB stays unchanged.
                    yield return null;
                }
                //destorys the object
                Destroy(gameObject);
            }
        }
    }
}
