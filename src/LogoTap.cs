using UnityEngine;

/// <summary>
/// Logo tap.
/// </summary>
public class LogoTap: MonoBehaviour
{
    /// <summary>
    /// Lock process.
    /// </summary>
    private bool __lockProcess;

    /// <summary>
    /// Do tap
    /// </summary>
    private void DoTap()
    {
        if (__lockProcess)
        {
            return;
        }

        // Set before loading so a tap and the end-of-scenario event together start only one scene
        // load.
        __lockProcess = true;
        // Inactive objects are searched too, and a missing fader is logged. A missing fader still
        // leaves the lock set, so later taps do nothing.
        var component = Beldero.Utils.SceneObjects.FirstComponent<SceneFader>(true, true);
        if (component != null)
        {
            // Index of the last scene in the build settings, e.g. 5 scenes loads index 4.
            component.LoadScene(Application.levelCount - 1);
        }
    }

    /// <summary>
    /// Callback sent to all game objects when the player ends scenario.
    /// </summary>
    private void OnEndScenario()
    {
        DoTap();
    }

    /// <summary>
    /// This function is called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
        var boxCollider = GetComponent<BoxCollider>();
        if (boxCollider)
        {
            // The collider must be enabled for OnMouseDown to receive taps.
            boxCollider.enabled = true;
        }
    }

    /// <summary>
    /// Start is called on the frame when a script is enabled just before
    /// any of the Update methods is called the first time.
    /// </summary>
    private void Start()
    {
        Messenger.AddListener(ScenarioStages.Stage_End.EventName, OnEndScenario);

        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// OnMouseDown is called when the user has pressed the mouse button while
    /// over the Collider.
    /// </summary>
    private void OnMouseDown()
    {
        DoTap();
    }

    /// <summary>
    /// This function is called when the MonoBehaviour will be destroyed.
    /// </summary>
    void OnDestroy()
    {
        // Checked first so the removal is only attempted while the event still has an entry in the
        // table.
        if (Messenger.eventTable.ContainsKey(ScenarioStages.Stage_End.EventName))
        {
            Messenger.RemoveListener(ScenarioStages.Stage_End.EventName, OnEndScenario);
        }
    }
}
