using UnityEngine;

public class AddEnergy : MonoBehaviour
{
    public int addEnergy = 10;//poziom energii dodawany przy maksie
    protected GameObject graczObiekt;

    void Start()
    {
        //zainicjowanie zmiannej graczObiekt
        graczObiekt = GameObject.FindWithTag("Player");
    }

    /// <summary>
    /// Any collider entering adds energy to the Player-tagged object, not to other, then removes
    /// the pickup.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        //odwo³anie do Skryptu DaneGracza
        graczObiekt.GetComponent<DaneGracza>().AddEnergy(addEnergy);
        Destroy(gameObject);
    }
    
}
