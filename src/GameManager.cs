using UnityEngine;

public static class GameManager
{
    // The deck that DeckScreen chose, 1 to 8.
    public static int DECK_SELECTED;

    // The round's time in minutes and the passes a turn has, as the options last saved them.
    public static int ROUND_DURATION = PlayerPrefs.GetInt("RoundDuration", 1);
    public static int MAX_PASS = PlayerPrefs.GetInt("MaxPass", 5);

    // The player's energy, kept in PlayerPrefs; a new player starts with 100.
    public static int Energy
    {
        get { return PlayerPrefs.GetInt("Energy", 100); }
    }

    public static void CutEnergy(int amount)
    {
        PlayerPrefs.SetInt("Energy", Energy - amount);
    }

    public static void AddEnergy(int amount)
    {
        PlayerPrefs.SetInt("Energy", Energy + amount);
    }
}
