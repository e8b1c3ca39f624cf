// Las dos escenas del juego, como las guardaria Unity, hechas con los componentes de src/.
// Los cubos sin malla sustituyen al arte.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static GameObject player, bear, selfDestroy;
    public static PlayerController playerController;
    public static CameraController cameraController;
    public static GameManager gameManager;
    public static UIManager uiManager;
    public static Text timeText;
    public static Animation[] obstacles;

    public static void Register()
    {
        SceneManager.scenes.Add(Intro);
        SceneManager.scenes.Add(Game);
    }

    // escena 0: el video de la intro, y luego el juego
    private static void Intro()
    {
        var intro = new GameObject("Intro");
        intro.AddComponent<videoManager>();
        intro.AddComponent<ChangeScene>().m_time = 1;
    }

    // escena 1: el camino va hacia z positiva; el oso espera detras del jugador
    private static void Game()
    {
        Place("Ground", new Vector3(0, 0, 50), new Vector3(20, 0.5f, 200), "Ground").AddComponent<BoxCollider>();

        // el pivote del jugador esta en sus pies, sobre el suelo
        player = Body("Player", new Vector3(0, 0.25f, 0), "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        Place("Mesh", player.transform.position, new Vector3(1, 2, 1)).transform.SetParent(player.transform);
        playerController = player.AddComponent<PlayerController>();
        playerController.m_speed = 5;
        playerController.m_jump = 300;
        playerController.m_meshRotationSpeed = 0.005f;
        Set(playerController, "m_rotationSpeed", 100f);
        Set(playerController, "m_runSpeed", 3f);

        var pivot = Place("Pivot", player.transform.position, new Vector3(1, 1, 1));
        pivot.transform.SetParent(player.transform);
        var camera = new GameObject("Camera");
        camera.transform.SetParent(pivot.transform);
        cameraController = camera.AddComponent<CameraController>();
        cameraController.upBackPos = camera.transform.localPosition = new Vector3(0, 4, -6);
        cameraController.upBackRot = new Vector3(20, 0, 0);
        cameraController.upForwardPos = new Vector3(0, 2, -2);
        cameraController.upForwardRot = new Vector3(10, 0, 0);
        cameraController.cameraSpeed = 0.5f;
        cameraController.cameraRotationSpeed = 0.005f;

        timeText = new GameObject("TimeText").AddComponent<Text>();
        gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        Set(gameManager, "time", 60f);
        Set(gameManager, "timeText", timeText);
        uiManager = new GameObject("Canvas").AddComponent<UIManager>();
        uiManager.canvas = new[] { new GameObject("StartMenu") };

        bear = Body("TeddyBear", new Vector3(0, 0.25f, -15), "Enemy");
        var teddyBear = bear.AddComponent<AIEnemy>();
        Set(teddyBear, "m_speed", 5f);
        Set(Trigger("DetectPlayer", 10, 20).AddComponent<DetectPlayer>(), "m_myTeddyBear", teddyBear);
        Set(Trigger("DetactPlayer", 30, 20).AddComponent<DetactPlayer>(), "m_myTeddyBear", teddyBear);

        obstacles = new[] { Obstacle<BearTrap>("BearTrap", 20), Obstacle<LogWood>("LogWood", 40), Obstacle<Rovi>("Rovi", -8) };

        foreach (float z in new[] { 5f, 50f, 60f })
        {
            var child = Place("Child", new Vector3(0, 1, z), new Vector3(1, 1, 1));
            child.AddComponent<SphereCollider>().isTrigger = true;
            child.AddComponent<Children>();
        }

        var spawnArea = Place("SpawnArea", new Vector3(40, 0, 50), new Vector3(10, 1, 10)).AddComponent<SpawnArea>();
        spawnArea.prefabToSpawn = new[] { Prefab("Tree"), Prefab("Rock") };
        spawnArea.prefabSpawnable = 5;
        spawnArea.minSize = 0.5f;
        spawnArea.maxSize = 2;

        selfDestroy = new GameObject("Smoke");
        selfDestroy.AddComponent<Quanevia.SelfDestroy>();
    }

    private static GameObject Place(string name, Vector3 position, Vector3 scale, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = position;
        gameObject.transform.localScale = scale;
        return gameObject;
    }

    // un cuerpo solido de 1 x 2 x 1 sobre su pivote
    private static GameObject Body(string name, Vector3 feet, string tag)
    {
        var body = Place(name, feet, new Vector3(1, 1, 1), tag);
        var box = body.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(1, 2, 1);
        return body;
    }

    private static GameObject Trigger(string name, float z, float width)
    {
        var trigger = Place(name, new Vector3(0, 1, z), new Vector3(width, 2, 1));
        trigger.AddComponent<BoxCollider>().isTrigger = true;
        return trigger;
    }

    private static Animation Obstacle<T>(string name, float z) where T : Obstacles, new()
    {
        var obstacle = Trigger(name, z, 4);
        var animation = obstacle.AddComponent<Animation>();
        var script = obstacle.AddComponent<T>();
        Set(script, "m_maxStopTime", 1f);
        Set(script, "m_animation", animation);
        return animation;
    }

    // un prefab se guarda fuera de la escena
    private static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        Host.objects.Remove(prefab);
        return prefab;
    }

    // los campos [SerializeField] privados, como los rellena el inspector
    private static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
