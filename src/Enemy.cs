/*
 * Holds an enemy's health. TakeDamage lowers it, and on the hit that first reaches zero it turns
 * off physics collisions, fires the death animation triggers, adds score through the UIController
 * on the object tagged Controller, and schedules destruction.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private UIController uiController;
    private Animator anim;
    private Rigidbody rb;

    public float health = 50f;
    public float scoreAddAmount = 1f;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        uiController = GameObject.FindGameObjectWithTag("Controller").GetComponent<UIController>();
    }

    public void TakeDamage(float amount)//åjcie obra¿eñ
    {
        if (health <= 0) return;//martwy wróg nie otrzymuje już obrażeń ani punktów
        health -= amount;

        if(health <= 0)//zmiana zachowania po mierci
        {
            rb.isKinematic = true;
            rb.detectCollisions = false;
            // Die runs four seconds later, which leaves time for the death animation to play.
            Invoke("Die", 4f);
            anim.SetTrigger("death_krolik");
            anim.SetTrigger("die");
            uiController.AddScore(scoreAddAmount);
        }
    }

    private void Die()
    {
        Destroy(gameObject);
    }
}
