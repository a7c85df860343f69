/*
 * Drives camera zoom from how fast the player is building. Each UpdateZoom call reads the build
 * cadence from the input controller, limits how fast it may rise, clamps it, and maps it through
 * the zoom curve scaled by currentMaxZoom. currentMaxZoom is refreshed on each tower height change
 * event via the max-zoom curve. While disabled, both paths return early, and disabling eases the
 * camera back to zero zoom over two seconds.
 */
using UnityEngine;

public class BuildZoomController
{
    private BuildingInputController buildingInputController;

    private float maxZoom;
    
    private float maxCadence;

    private float currentMaxZoom;

    private float minCadence;

    private bool enabled;

    private float lastCadence;

    private float cadenceRateOfChange = 8f;

    public BuildZoomController(BuildingInputController buildingInputController, float maxZoom, float maxCadence)
    {
        this.buildingInputController = buildingInputController;
        this.maxZoom = maxZoom;
        this.maxCadence = maxCadence;
        this.minCadence = 0f;
        GameEventDispatcher.OnTowerHeightChanged += OnBuild;

        this.enabled = true;
    }

    public float Cadence { get; private set; }

    ~BuildZoomController()
    {
        GameEventDispatcher.OnTowerHeightChanged -= OnBuild;
    }

    private void OnBuild(Tower tower)
    {
        if (!enabled) {
            return;
        }
        
        // currentMaxZoom stays at its default of zero until the first tower height change arrives,
        // so UpdateZoom sets a zoom of zero until then.
        currentMaxZoom = CalcCurrentMaxZoom(Singleton<LevelController>.Instance.LevelCompletionRatio(Singleton<GameManager>.Instance.tower.Height));
    }

    public void UpdateZoom()
    {
        if (!enabled) {
            return;
        }
        
        float cadenceChange = cadenceRateOfChange * Time.deltaTime;


        lastCadence = Cadence;
        Cadence = buildingInputController.GetBuildCadence();
        // Only increases are rate-limited: with a rate of 8 and a 0.02 s frame, cadence can rise
        // by at most 0.16 per frame, while a drop applies at once.
        if (Cadence - lastCadence > cadenceChange) {
            Cadence = lastCadence + cadenceChange;
        }

        float deltaMaxCadence = maxCadence - minCadence;

        Cadence = Mathf.Clamp(Cadence, minCadence, maxCadence);

        // Because minCadence is zero, a cadence at maxCadence gives a ratio of 1 and a cadence of
        // zero gives 0.
        float zoomRatio = (Cadence - minCadence) / deltaMaxCadence;
        float zoom = -currentMaxZoom * Singleton<GameManager>.Instance.buildReferences.zoomCurve.Evaluate(zoomRatio);
        
        Singleton<CameraController>.Instance.SetZoom(zoom);
    }

    private float CalcCurrentMaxZoom(float towerHeight)
    {
        return maxZoom * Singleton<GameManager>.Instance.buildReferences.maxZoomCurve.Evaluate(towerHeight);
    }

    public void SetEnabled(bool enabled)
    {
        this.enabled = enabled;
        if (!enabled) {
            Singleton<CameraController>.Instance.SetZoom(0f, new CameraSmoothZoom(2f));
        }
    }
}
