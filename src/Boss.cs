using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs an Enemy on the same object; its health drives the win check, the healthbar and phase two.
/// </summary>
public class Boss : MonoBehaviour
{
    public float predkoscObrotu = 6.0f;
    public bool gladkiObrot = true;
    public float predkoscRuchu = 5.0f;
    public float zasiegWzroku = 30.0f;
    public float odstepOdGracza = 2.0f;
    public float faza2 = 500f;

    public Slider healthbar;//healthbar bossa

    public float attackspeed = 1f;
    float attackcooldown;

    private Transform mojObiekt;
    private Transform gracz; // gracz
    private bool patrzNaGracza; // zmienna sprawadzaj¹ca czy gracz patrzy na bossa
    Vector3 pozycjaGraczaXYZ;
    private Animator anim;

    [SerializeField] GameObject fireballPrefab;
    GameObject _fireball;

    void Start()
    {
        anim = GetComponent<Animator>();
        mojObiekt = transform;
        if (GetComponent<Rigidbody>()) GetComponent<Rigidbody>().freezeRotation = true;
    }

    void Update()
    {
        Enemy enemy = GetComponent<Enemy>();

        if (enemy.health <= 0f)//w³¹czanie EndGamePage po œmierci Bossa
        {
            // WinGame is called on every frame while health stays at or below zero.
            FindObjectOfType<GameManager>().WinGame();
        }

        // Phase two values are set here and never restored, even if health rises above faza2
        // again.
        if (enemy.health <= faza2)//wzmacnianie Bossa
        {
            predkoscRuchu = 6f;
            attackspeed = 5f;
        }
        
        healthbar.value = enemy.health;//zmiana wartoœci wyœwietlanych na healthbarze z wartoœci¹ punktów ¿ycia Bossa

        gracz = GameObject.FindWithTag("Player").transform;//inicjalizacja gracza
        // The target keeps the boss's own height, so it moves and turns only horizontally;
        // distance still uses full 3D positions.
        pozycjaGraczaXYZ = new Vector3(gracz.position.x, mojObiekt.position.y, gracz.position.z);
        float distance = Vector3.Distance(mojObiekt.position, gracz.position);


        attackcooldown -= Time.deltaTime;//czas do kolejnego ataku


        // Reset each frame, so the boss turns only on frames where the player is in range.
        patrzNaGracza = false;//odwo³anie do metody PatrzNaGracza, ustawienie zmiennej ponownie na false co nie pozwoli w sytuacji braku gracza na ataki

        if (enemy.health > 0)//warunek ¿ycia bossa
        {
            if (distance <= zasiegWzroku)//logika przynoszenia przez bossa ataków i zmiany animacji
            {
                patrzNaGracza = true;
                anim.SetBool("walk", true);
                RaycastHit trafiony;
                // A zero-radius sphere cast acts like a ray along forward; a fireball spawns only
                // when something lies ahead.
                if (Physics.SphereCast(new Ray(transform.position, transform.forward), 0f, out trafiony))
                {
                    // At most one fireball alive, and only after the cooldown runs out.
                    if (_fireball == null && attackcooldown <= 0) // Miejsce inicjalizacji 
                    {


                        _fireball = Instantiate(fireballPrefab);
                        _fireball.transform.position = transform.TransformPoint(0.35f, 1f, 1f);
                        _fireball.transform.rotation = transform.rotation;
                        // A 1 s cooldown normally; 1 / 5 = 0.2 s in phase two.
                        attackcooldown = 1f / attackspeed;
                    }
                }
                // MoveTowards moves at most predkoscRuchu * deltaTime per frame and never
                // overshoots the target point.
                if (distance > odstepOdGracza)//boss zatrzymuje się w odstępie od gracza
                    mojObiekt.position = Vector3.MoveTowards(mojObiekt.position, pozycjaGraczaXYZ, predkoscRuchu * Time.deltaTime);//wywo³anie metodzy ruchu
            }

            if (distance >= zasiegWzroku)//sprawdzanie czy gracz wyszed³ z zasiegu
            {
                anim.SetBool("walk", false);
            }
            else if (distance <= odstepOdGracza)//sprawdzanie czy gracz siê zbli¿a do bossa
            {
                patrzNaGracza = true;
            }
        }
        patrzNaMnie();//wywo³anie metody
    }

    /// <summary>
    /// Turns only while patrzNaGracza is set; the smooth turn uses Slerp with t = deltaTime *
    /// predkoscObrotu.
    /// </summary>
    void patrzNaMnie()//trybw arunkowy wyboru patrzenia na bossa
    {
        if (gladkiObrot && patrzNaGracza)// p³ynne sprawianie uwagi bossa
        {
            Quaternion rotacja = Quaternion.LookRotation(pozycjaGraczaXYZ - mojObiekt.position);//inicjalizacja kwaterniona pozwalaj¹che na patrzenie siê na gracza
            mojObiekt.rotation = Quaternion.Slerp(mojObiekt.rotation, rotacja, Time.deltaTime * predkoscObrotu);//animowanie rotacji konkretnym wektorem uwagi i prêdkoci¹
        }
        else if (!gladkiObrot && patrzNaGracza)//bezpoœrednie sprawnianie uwagi bossa
        {
            transform.LookAt(pozycjaGraczaXYZ);
        }
    }

}
