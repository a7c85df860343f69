/*
 * A genie that, on start, clears the build state's drop-vase flag and pans and zooms the camera to
 * the vase-drop view over two seconds. When a vase opens, it moves the camera to the genie view.
 * On exit, it switches the game to the defend state and has GameColor leave the vase.
 */
using UnityEngine;

public class DroppedVaseGenie : Genie
{
    protected const string NOT_ENOUGH_COINS = "NOT_ENOUGH_coins";

    [SerializeField]
    OrangeVaseAvatarCloud cloudPrefab;

    protected const float WAIT_TIME = 3f;

    protected override void Start()
    {
        base.Start();

        BuildState.dropVase = false;

        Singleton<CameraController>.Instance.SetPosition(Singleton<GameManager>.Instance.vaseDropReferences.cameraReference.position, new CameraSmoothPositioning(2f));
        Singleton<CameraController>.Instance.SetZoom(Singleton<GameManager>.Instance.vaseDropReferences.cameraZoom, new CameraSmoothZoom(2f));
        UpdateCloseButton(true);
        // UpdateCloseButton is called with true at once and again with false after WAIT_TIME (3
        // seconds), through the delayed coroutine.
        StartCoroutine(Utils.DelayedExecute(() =>
            {
                UpdateCloseButton(false);
            }, WAIT_TIME, true));
        this.enabled = true;
    }

    public override void Exit()
    {
        base.Exit();

        Singleton<GameManager>.Instance.ChangeState<DefendState>();
        Singleton<GameColor>.Instance.ExitVase();
    }

    protected override void OnVaseOpened(Vase vase)
    {
        base.OnVaseOpened(vase);

        Singleton<CameraController>.Instance.SetPosition(Singleton<GameManager>.Instance.genieReferences.cameraReference.position, new CameraSmoothPositioning(2f));
        Singleton<CameraController>.Instance.SetZoom(Singleton<GameManager>.Instance.genieReferences.cameraZoom, new CameraSmoothZoom(2f));
    }
}
