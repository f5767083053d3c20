/*
 * Eases the main camera each frame toward a point offset from the player. PreformBehaviour uses
 * CamState to choose between a play-mode follow offset and a raised menu-mode offset.
 * SwitchToPlaymode and SwitchToMenuMode change the state and set a fixed rotation, and the menu
 * switch also moves the camera straight to its menu spot. Awake must run before any movement call,
 * because it caches Camera.main in mainCam, which every movement method reads.
 */
using UnityEngine;

public class CameraController : BaseMonobehaviourObject
{
    public float CamFollowSpeed;
    public Vector3 CameraStartPosition;
    public Light light;
    public CamState CamState;

    public Animator Animator;
    public Camera mainCam;

    /// <summary>
    /// Reads the player's transform on every access, so each call returns the current position
    /// rather than a stored one.
    /// </summary>
    public Vector3 playerPosition { 
        get {
                return PlaygroundInstance.Player.transform.position;
            }
    }

    public void PreformBehaviour() {

        if (CamState== CamState.playmode) {
            PreformPlayModeBehaviour();
        }else if (CamState == CamState.menumode){
            PreformMenuModeBehaviour();
        }
    }

    public void PreformPlayModeBehaviour() {

        // The play offset puts the target 5 units above the player and 50 units back along z.
        Vector3 currentDesiredPosition = playerPosition + new Vector3(0, 5, -50);


        // Keeps the camera target from dropping below the build pointer: if the player falls under
        // it, the target height follows the pointer instead of the player.
        if (playerPosition.y < PlaygroundInstance.BuildPointer.transform.position.y) {
            currentDesiredPosition.y = PlaygroundInstance.BuildPointer.transform.position.y;
        }


        Vector3 changeVector = currentDesiredPosition - mainCam.transform.position;

        // Each frame the camera covers a fraction deltaTime × CamFollowSpeed of the remaining gap.
        // For example, a gap of 10 with deltaTime 0.02 and speed 5 moves it 1 unit. If that
        // product reaches 1, the camera lands on or passes the target.
        mainCam.transform.position += changeVector * Time.deltaTime * CamFollowSpeed;
    }

    public void PreformMenuModeBehaviour() {
        Vector3 desiredPosition = playerPosition+new Vector3(-10,25,-15);
        Vector3 changeVector = desiredPosition - mainCam.transform.position;
        mainCam.transform.position += changeVector * Time.deltaTime * CamFollowSpeed;
    }

    public void SwitchToPlaymode() {
        if (CamState != CamState.playmode) {
            this.CamState = CamState.playmode;
            // The state check stops repeated calls from resetting the rotation.
            mainCam.transform.rotation = Quaternion.Euler(0,0,0);
        }
    }

    public void SwitchToMenuMode() {
        if (CamState != CamState.menumode) {
            this.CamState = CamState.menumode;
            mainCam.transform.rotation= Quaternion.Euler(45,20, 0);
            // Jumps straight to the same offset that PreformMenuModeBehaviour eases toward, so the
            // menu view starts framed and has no gap to close.
            Vector3 desiredPosition = playerPosition + new Vector3(-10, 25, -15);
            mainCam.transform.position = desiredPosition;
        }
    }
  
    private void SetLightIntensity(float intensity) {
        light.intensity = intensity;
    }

    public void Awake() {
        Animator = GetComponent<Animator>();
        mainCam = Camera.main;
        // Replaces whatever position the scene gave the camera with CameraStartPosition, once on
        // wake.
        mainCam.transform.position = CameraStartPosition;
    }
}
