/*
 * Plays whole games through the console: options, deck choice and team names, then correct, pass
 * and wait commands. Card joins the word and its four taboo texts with "|". Rows builds the same
 * form from the first five columns of each deck row, so shown cards and deck rows compare as
 * strings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameScreenTests : SceneTest
{
    [Fact]
    public void TheGameDealsTheChosenDeckScoresPassesAndChangesTurns()
    {
        Press("OptionsOpen", "RoundDurationSelector 3", "MaxPassSelector 7", "CloseOptionsScreen");
        StartGame(3);
        Assert.Contains(Card(), Rows(Words.YELLOW_DECK));
        Assert.Equal("Lions", TextOf("TeamAName"));
        Assert.Equal("Team B", TextOf("TeamBName"));
        // Choosing 3 for the round puts 180 on the timer.
        Assert.Equal("180", TextOf("Time"));

        Press("CorrectButton");
        Assert.Equal("1", TextOf("TeamAScore"));

        // With MAX_PASS set to 7, seven passes use them all, so the eighth leaves the count at 0
        // and the card unchanged.
        for (int i = 0; i < 7; i++)
        {
            Press("PassButton");
        }
        string card = Card();
        Press("PassButton");
        Assert.Equal("0", TextOf("Passes"));
        Assert.Equal(card, Card());

        // Waiting 181 outlasts the 180 on the timer, so the turn passes to team B with passes back
        // at 7 and a new card.
        Press("wait 181");
        Assert.Equal("7", TextOf("Passes"));
        Assert.NotEqual(card, Card());
        Press("CorrectButton");
        Assert.Equal("1", TextOf("TeamBScore"));
        Assert.Equal("1", TextOf("TeamAScore"));

        Press("HomeButton", "OpenDeck");
        Assert.DoesNotContain(Engine.objects, o => o.name == "InGameScreen(Clone)");
        // One game cost 10 of the starting 100 energy.
        Assert.Equal("90", TextOf("Energy"));

        Press("BackButton");
        StartGame(3);
        Assert.Equal("0", TextOf("TeamAScore"));
        Assert.Equal("0", TextOf("TeamBScore"));
    }

    [Fact]
    public void AWholeDeckShowsEachRowOnceThenTheGameEnds()
    {
        StartGame(2);
        List<string> shown = new List<string>();
        // One correct answer per row of the blue deck, and after the last row the game returns
        // home.
        for (int i = 0; i < Words.BLUE_DECK.GetLength(0); i++)
        {
            shown.Add(Card());
            Press("CorrectButton");
        }

        Assert.Equal(Rows(Words.BLUE_DECK).OrderBy(r => r), shown.OrderBy(r => r));
        Assert.True(Shown("HomeScreen"));
        Assert.DoesNotContain(Engine.objects, o => o.name == "InGameScreen(Clone)");
    }

    private static void StartGame(int deck)
    {
        // Types Lions for team A, leaves team B at its default and confirms through both dialogs.
        Press("OpenDeck", "DeckCkick " + deck, "PlayConfirmButton", "type TeamA Lions", "StartButton", "ConfirmButton", "YesButton");
    }

    private static string Card()
    {
        return string.Join("|", new[] { "Word", "Taboo1", "Taboo2", "Taboo3", "Taboo4" }.Select(TextOf));
    }

    private static IEnumerable<string> Rows(string[,] deck)
    {
        return Enumerable.Range(0, deck.GetLength(0)).Select(r => string.Join("|", Enumerable.Range(0, 5).Select(c => deck[r, c])));
    }
}
