/*
 * While alive, moves its object forward each frame and turns it by a random angle when a sphere
 * cast finds something closer than obstacleRange ahead. SetAlive stops or resumes this.
 */
using UnityEngine;

public class PodstawowyAI : MonoBehaviour
{
    public float speed = 1f;//predkosc ruchu
    public float obstacleRange = 2f;//odleglosc przy ktorej omija przeszkode
    private bool _alive = true;

    void Update()
    {
        if (_alive)
        {
            transform.Translate(0, 0, speed * Time.deltaTime);
            RaycastHit hit;
            if (Physics.SphereCast(new Ray(transform.position, transform.forward), 0.75f, out hit) && hit.distance < obstacleRange)
            {
                transform.Rotate(0, Random.Range(-110f, 110f), 0);//obrot o losowy kat
            }
        }
    }

    public void SetAlive(bool alive)
    {
        _alive = alive;
    }
}
