using UnityEngine;

/// <summary>
/// The projectile of Boss's fireballPrefab and Abilities' Pocisk: flies forward and hits what it enters.
/// </summary>
public class Pocisk : MonoBehaviour
{
    public float speed = 20f;
    public int damage = 10;

    void Update()
    {
        transform.Translate(0, 0, speed * Time.deltaTime);
    }

    private void OnTriggerEnter(Collider other)
    {
        DaneGracza gracz = other.GetComponent<DaneGracza>();
        if (gracz != null) gracz.Hurt(damage);
        Enemy enemy = other.GetComponent<Enemy>();
        if (enemy != null) enemy.TakeDamage(damage);
        CelReaktywny cel = other.GetComponent<CelReaktywny>();
        if (cel != null) cel.ReactToHit();
        Destroy(gameObject);
    }
}
