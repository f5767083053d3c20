    /// <summary>
    /// Gives plain C# classes, which are not MonoBehaviours, shortcut access to the game's shared
    /// modules through the MainController singleton. Each property reads MainController.Instance
    /// again on every access and keeps no reference of its own, so callers always get whatever the
    /// singleton holds at that moment, and Instance must be assigned before any property is read.
    /// </summary>
    public class BaseNonMonoBehaviourObject {
        public MainController MainController
        {
            get
            {
                // Returns the singleton itself, the same object every other property reads its
                // module from.
                return MainController.Instance;
            }
        }
        public InstantiateModule InstantiateModule
        {
            get
            {
                return MainController.Instance.InstantiateModule;
            }
        }
        public PrefabCollection PrefabCollection
        {
            get
            {
                return MainController.Instance.PrefabCollection;
            }
        }
        public PoolModule PoolModule
        {
            get
            {
                return MainController.Instance.PoolModule;
            }
        }
        public TimingManager TimingManager
        {
            get
            {
                return MainController.Instance.TimingManager;
            }
        }
        /// <summary>
        /// Exposes MainController's MainStateMachine under the name GameStateMachine.
        /// </summary>
        public MainStateMachine GameStateMachine
        {
            get
            {
                return MainController.Instance.MainStateMachine;
            }
        }
        public PlaygroundInstance PlaygroundInstance
        {
            get
            {
                return MainController.Instance.PlaygroundInstance;
            }
        }
        public UISystem UISystem
        {
            get
            {
                return MainController.Instance.UISystem;
            }
        }
        public ScoreHandler ScoreHandler
        {
            get
            {
                return MainController.Instance.ScoreHandler;
            }
        }
        public AdManager AdManager
        {
            get
            {
                return MainController.Instance.AdManager;
            }
        }
        public PlayerPrefsModule PlayerPrefsModule
        {
            get
            {
                return MainController.Instance.PlayerPrefsModule;
            }
        }
        public InputModule InputModule
        {
            get
            {
                return MainController.Instance.InputModule;
            }
        }
        public CameraController CameraController
        {
            get
            {
                // Unlike the other properties, this one reads CameraController straight through
                // the MainController name instead of through Instance.
                return MainController.CameraController;
            }
        }
}
