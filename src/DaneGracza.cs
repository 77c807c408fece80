using UnityEngine;
using UnityEngine.UI;

public class DaneGracza : MonoBehaviour
{
    int maxEnergy = 150;//max energi
    public EnergyBar energybar; //stan energii gracza
    public int currentEnergy;

    int maxHealth = 100;//max zdrowia gracza
    public int currentHealth;
    public HealthBar healthbar;//stan zdrowia gracza

    bool otrzymanoObrazenia;
    public Image BlyskEkranu;//referencja do BlyskuEkranu
    float czasBlysku = 5;//szybkoœæ znikania u¿ytego por otrzymaniu obra¿eniach BlyskuEkranu
    Color kolorBlysku = new Color(1f,0f,0f,0.1f);

   
    void Start()
    {
        currentEnergy = maxEnergy;//poczatkowe wartoœci energii i zdrowia
        currentHealth = maxHealth;
        energybar.SetMaxEnergy(maxEnergy);//pasek energii
        healthbar.SetMaxHealth(maxHealth);//pasek zdrowia
    }


    /// <summary>
    /// Health is not clamped here; it may go negative until Update sets it to 0.
    /// </summary>
    public void Hurt(int damage)//metoda sprawdzaj¹ca czy obieot zosta³ atakowany
    {
        currentHealth -= damage; //zmniejszenie zdrowia graczy
        healthbar.SetHealth(currentHealth);//zmiana na healthbarze
        otrzymanoObrazenia = true; // prze³¹czanie animacji w wolumenowym BlyskuEkranu
        Debug.Log("Health: " + currentHealth);
    }
    public void UseEnergy(int useenergy)//metoda u¿ywania energii
    {
        currentEnergy -= useenergy; //odjêcie energii graczowi
        energybar.SetEnergy(currentEnergy);//zmiana na Energybarze

        Debug.Log("Energy: " + currentEnergy);

    }
    public void AddEnergy(int addenergy)//metoda odzyskiwania energii
    {
        // Energy is added only below 150, then clamped: 145 + 10 gives 155, which becomes 150.
        if(currentEnergy < maxEnergy)
        {
            currentEnergy += addenergy;//dodanie graczowi energii
            energybar.SetEnergy(currentEnergy);//zmiana na Energybarze
        }
        
        if(currentEnergy > maxEnergy) {

            currentEnergy = maxEnergy;
        }


        Debug.Log("Energy: " + currentEnergy);

    }

    public void AddHealth(int addhealth) //metoda odzyskiwania health
    {
        // Health is added only below 100, then clamped: 95 + 25 gives 120, which becomes 100.
        if(currentHealth < maxHealth) {
            currentHealth += addhealth;//dodanie graczowi zdrowia
            healthbar.SetHealth(currentHealth);//zmiana na Healthbarze
        }
        if(currentHealth > maxHealth) {

            currentHealth = maxHealth;
        }


        Debug.Log("Health: " + currentHealth);

    }
    // Update is called once per frame
    void Update()
    {
        if (otrzymanoObrazenia == true && BlyskEkranu != null)
        {
            BlyskEkranu.color = kolorBlysku;//Blysk we wskazanym kolorze
            otrzymanoObrazenia = false;
        }
        else if (BlyskEkranu != null)
        {
            // At 60 fps, t is 5 / 60 ≈ 0.083, so the red flash fades about 8% toward clear each
            // frame.
            BlyskEkranu.color = Color.Lerp(BlyskEkranu.color, Color.clear, czasBlysku * Time.deltaTime);//Lerp tworz¹cy p³ynna kumulacje do inicjalizowanego koloru 
        }

        //warunek ¿ycia gracza
        if (currentHealth <= 0)//sprawdzanie czy gracz ¿yje
        {
            currentHealth = 0;
            FindObjectOfType<GameManager>().EndGame();
        }
    }
}
