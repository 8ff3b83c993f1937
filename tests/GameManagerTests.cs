/*
 * Checks that energy starts at 100 when nothing is saved and that cuts and additions are stored:
 * 100 - 30 + 20 = 90.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
    [Fact]
    public void EnergyStartsAt100AndKeepsWhatIsCutAndAdded()
    {
        PlayerPrefs.DeleteAll();
        Assert.Equal(100, GameManager.Energy);

        GameManager.CutEnergy(30);
        GameManager.AddEnergy(20);

        Assert.Equal(90, GameManager.Energy);
        Assert.Equal(90, PlayerPrefs.GetInt("Energy"));
    }
}
