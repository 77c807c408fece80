using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads energy from the Player-tagged DaneGracza; keys 1–3 spend energy on dash, heal and
/// projectile.
/// </summary>
public class Abilities : MonoBehaviour
{
    public int EnergyUseDash = 20;//zmienne przechowuj¹ce informacje o wielkosci u¿ycia energii przy ka¿dej umiejêtnoœci
    public int EnergyUseHeal = 35;
    public int EnergyUseAtack = 60;
    public bool zamaloenergii;//zmienna sprawdzaj¹ca czy gracz ma za ma³o energii
    protected GameObject graczObiekt;
    public GameObject Text;
    public ParticleSystem abilityFlash; //particle system przechowuj¹cy informacje o particalach wyœwietlanych przy u¿yciu pocisku(umiejêtnoœc3)
    public float dashDistance = 10f;//dystans zrobiony przez gracza dashem
    public float dashStoppingSpeed = 0.1f;//zmienna opóŸniaj¹ca czas trwania dasha
    public int healamount = 25;//mo¿liwoœæ uzdrowienia
    public Image BlyskEkranuHeal;//referencja do BlyskuEkranu
    float czasBlysku = 100;//szybkoœæ znikania u¿ytego por uzdrowienie BlyskuEkranu
    bool wyleczono;
    Color kolorBlysku = new Color(0f, 1f, 0f, 0.1f);
    public Vector3 moveDirection;
    float dashSpeed = 6f;//prêdkoœæ dasha
    float currentDashTime = maxDashTime;
    public const float maxDashTime = 1.0f;
    private CharacterController controller;
    [SerializeField] GameObject Pocisk;
    GameObject pocisk;

    private void Awake()
    {
        controller = GetComponent<CharacterController>();
    }

    void Start()
    {
        //zainicjowanie zmiannej graczObiekt
        graczObiekt = GameObject.FindWithTag("Player");
    }

    void Update()
    {
        DaneGracza danegracza = graczObiekt.GetComponent<DaneGracza>();//referencja do skryptu Dane Gracza
        // Energy is checked before UseEnergy subtracts, so a press never takes currentEnergy below
        // zero; from 150, two attacks cost 120.
        if (Input.GetKeyDown("1") && danegracza.currentEnergy >= EnergyUseDash)//sprawdzanie czy gracz wcisn¹³ 1 i czy ma wymagany do jej u¿ycia poziom energii
        {
            danegracza.UseEnergy(EnergyUseDash);//odejmowanie energii
            // Resetting the timer to zero lets the check in Ability1 pass, so this press moves the
            // player.
            currentDashTime = 0;
        }
        else if (Input.GetKeyDown("1") && danegracza.currentEnergy < EnergyUseDash)
        {
            StartCoroutine(ZaMaloEnergii());
        }
        // Called every frame, so a dash goes on until maxDashTime.
        Ability1();//wywo³anie umiejetnosci

        if (Input.GetKeyDown("2") && danegracza.currentEnergy >= EnergyUseHeal)
        {
            danegracza.UseEnergy(EnergyUseHeal);
            wyleczono = true;
            Ability2();
        }
        else if (Input.GetKeyDown("2") && danegracza.currentEnergy < EnergyUseHeal)
        {
            StartCoroutine(ZaMaloEnergii());
        }

        if (Input.GetKeyDown("3") && danegracza.currentEnergy >= EnergyUseAtack)
        {
            danegracza.UseEnergy(EnergyUseAtack);
            Ability3();
        }
        else if (Input.GetKeyDown("3") && danegracza.currentEnergy < EnergyUseAtack)
        {
            StartCoroutine(ZaMaloEnergii());
        }
       
        // Key 4 grants 10 energy at no cost; DaneGracza.AddEnergy caps the total at 150.
        if (Input.GetKeyDown("4"))
        {

            danegracza.AddEnergy(10);
        }
        //odwo³anie do BlyskuEkranu Heal
        if (wyleczono == true && BlyskEkranuHeal != null)
        {
            BlyskEkranuHeal.color = kolorBlysku;//Blysk we wskazanym kolorze
            wyleczono = false;
        }
        else if (BlyskEkranuHeal != null)
        {
            // At 60 fps, t is 100 / 60 ≈ 1.67 and Color.Lerp clamps it to 1, so the green flash
            // clears on the next frame.
            BlyskEkranuHeal.color = Color.Lerp(BlyskEkranuHeal.color, Color.clear, czasBlysku * Time.deltaTime);//Lerp tworz¹cy p³ynna kumulacje do inicjalizowanego koloru 
        }
    }

    void Ability1()
    {
        
        //dodawanie do wektora ruchu wektor do przodu tak by gracz móg³ siê ruszaæ
        if (currentDashTime < maxDashTime)
        {
            moveDirection = transform.forward * dashDistance;
            currentDashTime += dashStoppingSpeed;

        }
        else {
            moveDirection = Vector3.zero;
        }
        
        // With the defaults the move is forward * 10 * 6 * deltaTime, about 1 unit a frame at 60 fps
        // for 10 frames: dashDistance in all.
        controller.Move(moveDirection * Time.deltaTime * dashSpeed);
    }

    void Ability2()
    {
        graczObiekt.GetComponent<DaneGracza>().AddHealth(healamount);
    }

    void Ability3()
    {
        
        RaycastHit trafiony;
        Ray promien = new Ray(transform.position, transform.forward);
        

        //promieñ definiuj¹cy pole trafienia pocisku
        if (Physics.SphereCast(promien,0.75f, out trafiony))
        {
            // Only one projectile exists at a time; once it is destroyed, the reference compares
            // equal to null.
            if (pocisk == null)//warunek sprawdzaj¹cy czy pocisk ju¿ nie istniej¹
            {
                //jeœli nie istnieje inicjalizuj go
                pocisk = Instantiate(Pocisk);
                // Spawns 0.5 right, 0.5 up and 4 ahead in the player's local space.
                pocisk.transform.position = transform.TransformPoint(0.5f, 0.5f, 4f);
                abilityFlash.Play();
                pocisk.transform.rotation = transform.rotation;
                FindObjectOfType<AudioManager>().Play("umiejetnosc3");
            }
        }
    }
    /// <summary>
    /// Shows the low-energy text for one second on each failed press.
    /// </summary>
    IEnumerator ZaMaloEnergii() {
        Text.SetActive(true);
        yield return new WaitForSeconds(1f);
        Text.SetActive(false);
    }
}
