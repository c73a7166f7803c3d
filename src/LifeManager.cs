/*
 * Tracks lives that refill over time and keeps the count and the next refill moment (Unix seconds,
 * as an invariant-culture string) in PlayerPrefs so both survive restarts. Start reloads the two
 * values, schedules Regenerate every second and calls it once per missing life. Those calls credit
 * lives earned while the game was closed. SubtractLife starts the refill timer when a life is lost
 * from full.
 */
using System;
using System.Globalization;
using UnityEngine;

public class LifeManager : MonoBehaviour
{
    public int lives = 5;
    /// <summary>
    /// Cap on lives, also the default count Start reads when nothing is stored, so the initial
    /// value of 5 is replaced.
    /// </summary>
    int maxLives = 3;
    double nextLife;
    public float RegenInterval = 60 * 10;

    double UnixTimestamp()
    {
        // get total seconds from 1 January 1970
        return Math.Truncate((DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds);
    }
    public float SecondsRemaining()
    {
        return Mathf.Max(0, (float)(nextLife - UnixTimestamp()));
    }
    void Start()
    {
        lives = PlayerPrefs.GetInt("lives", maxLives);
        nextLife = double.Parse(PlayerPrefs.GetString("nextLife", "0"), CultureInfo.InvariantCulture);
        InvokeRepeating("Regenerate", 1, 1);
        // Catch-up example: 1 life, interval 600 and nextLife 1000 s ago; the first call adds a
        // life and moves nextLife to 400 s ago, and the second adds another, leaving nextLife 200
        // s ahead.
        for (int i = lives; i < maxLives; i++)
            Regenerate();
    }
    void Regenerate()
    {
        // get current elapsed time
        double unow = UnixTimestamp();
        if (lives < maxLives)
        {
            if (unow >= nextLife)
            {
                AddLife();
                // Adds the interval to the old deadline rather than to now, so several overdue
                // intervals are each credited.
                nextLife += RegenInterval;
                PlayerPrefs.SetString("nextLife", nextLife.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
    void AddLife()
    {
        if (lives < maxLives)
        {
            lives++; // give a life
            PlayerPrefs.SetInt("lives", lives);
        }
    }
    public void BuyLife()
    {
        if (lives < maxLives)
        {
            double unow = UnixTimestamp();
            // get remaining time
            double remaining = nextLife - unow;
            nextLife = unow + remaining;

            AddLife();
            PlayerPrefs.SetString("nextLife", nextLife.ToString(CultureInfo.InvariantCulture));
        }
    }
    public bool CheckLife()
    {
        if (lives >= 1)
        {
            return true;
        }
        return false;
    }
    public bool SubtractLife()
    {
        if (lives > 0)
        {
            if (lives == maxLives)
            {
                // The timer starts only when a life is lost from full; below full the running
                // deadline is kept.
                nextLife = UnixTimestamp() + RegenInterval;
            }
            PlayerPrefs.SetString("nextLife", nextLife.ToString(CultureInfo.InvariantCulture));
            lives--;
            PlayerPrefs.SetInt("lives", lives);
            return true;
        }
        return false;
    }
}
