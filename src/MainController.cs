/*
 * Unity entry point that builds every module and then drives the main state machine each frame.
 * Awake publishes the static Instance and runs the build steps in a fixed order. Start runs the
 * state machine's initial setup and only then sets isGameLoaded, so Update does nothing until
 * setup is done.
 */
using UnityEngine;


/// <summary>
/// Main objective of this class is:
/// 
/// Constructs all the modules
/// </summary>
public class MainController : MonoBehaviour{

    public InstantiateModule InstantiateModule;
    public InputModule InputModule;
    public PrefabCollection PrefabCollection;
    public PoolModule PoolModule;
   


    public TimingManager TimingManager;

    public PlaygroundBuilder PlaygroundBuilder;

    public CameraController CameraController;

    public GlobalProgressModule GlobalProgressModule;



    //---------------Controllers

    public MainStateMachine MainStateMachine;
    public GamemodeController GamemodeController;

    public PlaygroundInstance PlaygroundInstance;

    public UISystem UISystem;

    public ScoreHandler ScoreHandler;
    public AdManager AdManager;

    public PlayerPrefsModule PlayerPrefsModule;

    public bool isGameLoaded = false;



    private static MainController _instance { get; set; }
    /// <summary>
    /// Assigned in Awake; before that it is null.
    /// </summary>
    public static MainController Instance { get { return _instance; } }

    public void Update() {

        if (isGameLoaded) {
            MainStateMachine.PreformCycle();
        }
    }

    /// <summary>
    /// Module objects created here become child GameObjects of this controller. The main camera
    /// must already carry a CameraController.
    /// </summary>
    private void CreateModules() {
        InstantiateModule = CreateMonobehaviourObject<InstantiateModule>("InstantiateModule");
        PoolModule = CreateMonobehaviourObject<PoolModule>("PoolModule");
        GlobalProgressModule = new GlobalProgressModule();

        PrefabCollection = new PrefabCollection();
        TimingManager = new TimingManager();
        MainStateMachine = new MainStateMachine();
        GamemodeController = new GamemodeController();
        PlaygroundBuilder = new PlaygroundBuilder();
        InputModule = new InputModule();
        ScoreHandler = new ScoreHandler();
        PlayerPrefsModule = new PlayerPrefsModule();
        CameraController = Camera.main.GetComponent<CameraController>();
    }

    private void InstantiateUI() {
        UISystem = InstantiateModule.InstantiateCanvas(PrefabCollection.UISystemPrefab).GetComponent<UISystem>();
    }

    private void BuildPlayground() {
        PlaygroundInstance=PlaygroundBuilder.BuildPlayground();
    }

    private void CleanupHierarchy() {
        // Moves the pool object from under this controller to under the playground root.
        PoolModule.transform.SetParent(PlaygroundInstance.transform);
    }



    public T CreateMonobehaviourObject<T>(string _objectName) where T : MonoBehaviour {
        var gameObject = new GameObject(_objectName);
        gameObject.transform.SetParent(transform);
        return gameObject.AddComponent<T>();
    }

    public void QuitGame() {
        Application.Quit();
    }

    private void Awake() {
        _instance = this;

        //building modules
        CreateModules();
        // Order matters here. The UI needs the instantiate module and the prefab collection, and
        // hierarchy cleanup needs both the playground and the pool module.
        InstantiateUI();
        BuildPlayground();
        CleanupHierarchy();

    }

    private void Start() {

        MainStateMachine.InitialSetup();
        isGameLoaded = true;
    }

}
