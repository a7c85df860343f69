/*
 * Swaps between a pre-unlock view, animated in and out through its UIObjectTransitionController,
 * and a post-unlock view that is only toggled active; the panel starts on the pre-unlock view.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockUIPanel : MonoBehaviour
{
    public Text buttonText;

    [SerializeField]
    private GameObject preUnlockUI, postUnlockUI;

    [SerializeField]
    private Animator flashAnimator;
    
    // Animation ids
    private static int flashHash = Animator.StringToHash("Flash");
    
    private void Start()
    {
        SetPreUnlockUI(true);
        SetPostUnlockUI(false);
    }

    public void SetPreUnlockUI(bool active)
    {
        if (active)
        {
            preUnlockUI.GetComponent<UIObjectTransitionController>().Enter();
        }
        else
        {
            preUnlockUI.GetComponent<UIObjectTransitionController>().Exit();
        }
    }

    public void SetPostUnlockUI(bool active)
    {
        postUnlockUI.SetActive(active);
    }

    public void Flash()
    {
        // An unassigned animator makes Flash do nothing instead of throwing.
        if (flashAnimator) {
            flashAnimator.Play (flashHash);
        }
    }
}
