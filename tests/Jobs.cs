using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Una prueba por cada cosa que hace el juego, con las escenas del ejemplo y la entrada que escribiria el jugador
public class Jobs
{
    static Jobs() => Scenes.Register();

    // cada prueba empieza en el juego, con el menu de inicio ya pulsado
    public Jobs()
    {
        SceneManager.LoadScene(1);
        Program.Line("");
        Program.Line("start");
    }

    private static Transform Player => Scenes.player.transform;

    private static float Mesh => Player.GetChild(0).eulerAngles.y;

    [Fact]
    public void IntroChangesToTheGame()
    {
        SceneManager.LoadScene(0);
        Program.Line("*45");
        Assert.Equal(0, SceneManager.activeScene);
        Program.Line("*10");
        Assert.Equal(1, SceneManager.activeScene);
    }

    [Fact]
    public void StartMenuKeepsHimStillUntilStartAndExitQuits()
    {
        SceneManager.LoadScene(1);
        Program.Line("Horizontal=1 *10");
        Assert.True(Scenes.uiManager.canvas[0].activeSelf);
        Assert.Equal(0, Player.position.z);
        Program.Line("start Horizontal=1 *10");
        Assert.False(Scenes.uiManager.canvas[0].activeSelf);
        Assert.Equal(1.6, Player.position.z, 0.01);
        bool quit = false;
        Application.quitting += () => quit = true;
        Program.Line("exit");
        Assert.True(quit);
    }

    [Fact]
    public void WalksRunsAtFullAxisAndTurns()
    {
        Program.Line("Horizontal=0.5 *50");
        Assert.Equal(2.5, Player.position.z, 0.01);
        Program.Line("Horizontal=1 *50");
        Assert.Equal(10.5, Player.position.z, 0.01);
        Program.Line("Vertical=1 *10");
        Assert.Equal(20, Player.eulerAngles.y, 0.01);
    }

    [Fact]
    public void JumpsAndLandsButNotWhileCrouched()
    {
        Program.Line("Jump");
        Program.Line("*10");
        float height = Player.position.y;
        Assert.True(height > 1);
        Assert.True(Scenes.player.GetComponent<Animator>().GetBool("Jump"));
        Program.Line("*60");
        Assert.Equal(0.25, Player.position.y, 0.01);
        Program.Line("Jump *11");
        Assert.Equal(height, Player.position.y, 0.01);
        Program.Line("*60");
        Program.Line("Crouch");
        Program.Line("Crouch Jump *20");
        Assert.True(Scenes.playerController.isCrouched);
        Assert.True(Scenes.player.GetComponent<Animator>().GetBool("canCrouch"));
        Assert.Equal(0.25, Player.position.y, 0.01);
        Program.Line("");
        Assert.False(Scenes.player.GetComponent<Animator>().GetBool("canCrouch"));
    }

    [Fact]
    public void CameraSwitchesModeTurnsAndMoves()
    {
        var camera = Scenes.cameraController;
        Program.Line("C");
        Program.Line("*200");
        Assert.Equal(CameraMode.UpForward, camera.camera);
        Assert.Equal(180, camera.transform.parent.eulerAngles.y, 0.01);
        Assert.Equal(camera.upForwardPos, camera.transform.localPosition);
        Program.Line("C");
        Program.Line("*200");
        Assert.Equal(0, camera.transform.parent.eulerAngles.y, 0.01);
        Assert.Equal(camera.upBackPos, camera.transform.localPosition);
        camera.upForwardPos = new Vector3(-1, -1, 2);
        Program.Line("C");
        Program.Line("*200");
        Assert.Equal(camera.upForwardPos, camera.transform.localPosition);
    }

    [Fact]
    public void BearSeesHimChasesAndHeRuns()
    {
        Program.Line("Horizontal=1 *75");
        Program.Line("Horizontal=0.5 *10");
        Assert.Equal(12.8, Player.position.z, 0.01);
        Program.Line("*200");
        Assert.Equal(180, Mesh, 0.01);
        Assert.True(Scenes.bear.transform.position.z > 0);
    }

    [Fact]
    public void BearLosesHim()
    {
        Program.Line("Horizontal=1 *250");
        float bear = Scenes.bear.transform.position.z, z = Player.position.z;
        Program.Line("Horizontal=0.5 *10");
        Assert.Equal(z + 0.5, Player.position.z, 0.01);
        Program.Line("*200");
        Assert.Equal(bear, Scenes.bear.transform.position.z);
        Assert.Equal(0, Mesh, 0.01);
    }

    [Fact]
    public void BearCatchesHimAndTheGameEnds()
    {
        Program.Line("Horizontal=1 *75");
        Program.Line("*300");
        Assert.False(Scenes.player.activeSelf);
        Assert.Equal(GameStatus.endGame, Scenes.gameManager.status);
        Assert.Equal(Menu.endGame, Scenes.uiManager.menu);
    }

    [Theory]
    [InlineData(0, 20)]
    [InlineData(1, 40)]
    [InlineData(2, -8)]
    public void ObstacleStopsHimForItsStopTimeThenFreesHim(int obstacle, float at)
    {
        Player.position = new Vector3(0, 0.25f, at - 2);
        Program.Line("Horizontal=0.5 *30");
        Assert.True(Scenes.obstacles[obstacle].isPlaying);
        float stopped = Player.position.z;
        Program.Line("Horizontal=0.5 *35");
        Assert.False(Scenes.playerController.canMove);
        Assert.Equal(stopped, Player.position.z);
        Program.Line("Horizontal=0.5 *10");
        Assert.True(Player.position.z > stopped);
    }

    [Fact]
    public void BearRunningIntoAnObstaclePlaysItButDoesNotStopHim()
    {
        Program.Line("Horizontal=1 *75");
        Program.Line("Horizontal=0.5 *75");
        Assert.True(Scenes.obstacles[2].isPlaying);
        Assert.True(Scenes.playerController.canMove);
        Assert.Equal(18, Player.position.z, 0.01);
    }

    [Fact]
    public void TouchingAChildCountsAndRemovesIt()
    {
        Program.Line("Horizontal=1 *50");
        Assert.Equal(1, Scenes.gameManager.childrenDiscovered);
        Assert.Equal(2, Host.objects.Count(o => o.name == "Child"));
    }

    [Fact]
    public void CountdownEndsTheGameLost()
    {
        Program.Line("*100");
        Assert.Equal(57.96, float.Parse(Scenes.timeText.text), 0.01);
        Program.Line("*2950");
        Assert.Equal(GameStatus.endGame, Scenes.gameManager.status);
        Assert.Equal(Menu.endGame, Scenes.uiManager.menu);
    }

    [Fact]
    public void SpawnAreaSpawnsItsCountWithinItsArea()
    {
        var spawned = Host.objects.Where(o => o.name.EndsWith("(Clone)")).ToList();
        Assert.Equal(5, spawned.Count);
        Assert.All(spawned, o =>
        {
            Assert.InRange(o.transform.position.x, 35, 45);
            Assert.InRange(o.transform.position.z, 45, 55);
            Assert.InRange(o.transform.localScale.y, 0.5f, 2);
        });
    }

    [Fact]
    public void SelfDestroyRemovesItselfAfterItsTimer()
    {
        Program.Line("*100");
        Assert.Contains(Scenes.selfDestroy, Host.objects);
        Program.Line("*10");
        Assert.DoesNotContain(Scenes.selfDestroy, Host.objects);
    }
}
