/*
 * Turns on the win page or the game-over page; neither method turns a page off again.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject EndGamePage;//strona wygranej
    public GameObject GameOverPage;//strona przegranej

    public void WinGame()
    {
        EndGamePage.SetActive(true);
    }

    public void EndGame()
    {
        GameOverPage.SetActive(true);
    }
}
