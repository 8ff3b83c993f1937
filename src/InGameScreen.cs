/*
 * Plays a round of the word game. Start picks the deck chosen on the deck screen, shuffles its
 * rows, resets both scores and begins team A's turn. Update counts down each turn and hands play
 * to the other team when time runs out. The Correct and Pass buttons both move to the next card,
 * which removes it from the shuffled list. An empty list or the Home button shows the home screen
 * and destroys this object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InGameScreen : MonoBehaviour
{
    public Text WordText;
    public Text[] TabooTexts;
    public Text TimeText;
    public Text PassText;
    public Text[] TeamNames;
    public Text[] TeamScores;

    private string[,] deck;
    private List<int> cards;
    private int[] scores;
    private int team;
    private float timeLeft;
    private int passesLeft;

    void Start()
    {
        string[][,] decks = { Words.RED_DECK, Words.BLUE_DECK, Words.YELLOW_DECK, Words.ORANGE_DECK, Words.GREEN_DECK, Words.VIOLET_DECK, Words.PINK_DECK, Words.MAROON_DECK };
        // DECK_SELECTED runs 1 to 8, so 1 selects RED_DECK at index 0 and 8 selects MAROON_DECK.
        deck = decks[GameManager.DECK_SELECTED - 1];

        // The deck's rows in a random order, by row index, so that no card shows twice
        cards = new List<int>();
        for (int i = 0; i < deck.GetLength(0); i++)
        {
            // Each row index goes into one of Count+1 slots, giving a random order; e.g. index 1
            // lands before or after an existing 0.
            cards.Insert(Random.Range(0, cards.Count + 1), i);
        }

        scores = new int[2];
        for (int i = 0; i < 2; i++)
        {
            TeamNames[i].text = PlayerPrefs.GetString(i == 0 ? "TeamA" : "TeamB");
            TeamScores[i].text = "0";
        }
        team = 0;
        NewTurn();
    }

    void Update()
    {
        timeLeft -= Time.deltaTime;
        // Shows whole seconds rounded up, so 0.4 seconds left still shows 1.
        TimeText.text = Mathf.CeilToInt(timeLeft).ToString();
        if (timeLeft <= 0)
        {
            // Toggles between team 0 and team 1; cards and scores carry over into the new turn.
            team = 1 - team;
            NewTurn();
        }
    }

    public void CorrectButton()
    {
        scores[team]++;
        TeamScores[team].text = scores[team].ToString();
        NextCard();
    }

    public void PassButton()
    {
        if (passesLeft > 0)
        {
            passesLeft--;
            PassText.text = passesLeft.ToString();
            NextCard();
        }
    }

    public void HomeButton()
    {
        HomeScreen.HomeScreenView.SetActive(true);
        Destroy(this.gameObject);
    }

    void NewTurn()
    {
        // ROUND_DURATION is in minutes, so 3 gives 180 seconds per turn.
        timeLeft = GameManager.ROUND_DURATION * 60;
        passesLeft = GameManager.MAX_PASS;
        TimeText.text = Mathf.CeilToInt(timeLeft).ToString();
        PassText.text = passesLeft.ToString();
        NextCard();
    }

    void NextCard()
    {
        // The deck used up ends the game
        if (cards.Count == 0)
        {
            HomeButton();
            return;
        }
        int card = cards[0];
        cards.RemoveAt(0);
        // Column 0 of a row is the word to guess and columns 1 to 4 are its taboo words.
        WordText.text = deck[card, 0];
        for (int i = 0; i < 4; i++)
        {
            TabooTexts[i].text = deck[card, i + 1];
        }
    }
}
