using UnityEngine;

public class AddHealth : MonoBehaviour
{
    public int addHealth = 10;//poziom zdrowia dodawany przy maksie
    protected GameObject graczObiekt;

    void Start()
    {
        //zainicjowanie zmiannej graczObiekt
        graczObiekt = GameObject.FindWithTag("Player");
    }

    /// <summary>
    /// Any collider entering heals the Player-tagged object, not to other, then removes the pickup.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        //odwo³anie do Skryptu DaneGracza
        graczObiekt.GetComponent<DaneGracza>().AddHealth(addHealth);
        Destroy(gameObject);
    }

}
