/*
 * On a hit, stops any PodstawowyAI on the object, then tilts the object 75 degrees back and
 * destroys it a tenth of a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CelReaktywny : MonoBehaviour
{
    public void ReactToHit()//metoda reaguj¹ca na hit
    {
        PodstawowyAI podstawowyAI = GetComponent<PodstawowyAI>();
        if(podstawowyAI != null)//sprawdzanie kt¹ funkcji u¿yæ
        {
            podstawowyAI.SetAlive(false);   
        }

        StartCoroutine(Die());
    }

    private IEnumerator Die()
    {
        this.transform.Rotate(-75, 0, 0);
        yield return new WaitForSeconds(0.1f);
        Destroy(this.gameObject);
    }
}
