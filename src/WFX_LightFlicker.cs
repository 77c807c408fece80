/*
 * Makes the light flicker by toggling it in an endless coroutine.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour
{
    public float time = 0.05f;
    private float timer;

    void Start()
    {
        timer = time;
        StartCoroutine("Flicker");
    }

    private IEnumerator Flicker()
    {
        while(true)
        {
            GetComponent<Light>().enabled = !GetComponent<Light>().enabled;

            // Wait for time
            do
            {
                // The wait counts down frame time, so with time 0.05 at 60 fps each on or off
                // state lasts about three frames.
                timer -= Time.deltaTime;
                yield return null; 
            } 
            while (timer > 0);

            timer = time;
        }
    }
}
