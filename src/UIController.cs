/*
 * Keeps a running score and rewrites the label after every addition.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    public Text scoreLabel;//wyswietlany wynik
    private float _score;

    public void AddScore(float amount)
    {
        _score += amount;
        scoreLabel.text = _score.ToString();
    }
}
