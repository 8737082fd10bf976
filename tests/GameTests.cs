using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays input lines, as the example reads them, on the example's own scenes.
public class GameTests
{
    [Fact]
    public void LeftClickInTheMenuLoadsTheGame()
    {
        Program.Start();
        Program.Play("5 400 300");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Program.Play("1 400 300 left");
        Assert.Equal("Hut", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("RadioMain"));
    }
}
