using UnityEngine;

/// <summary>The genie of the vase moments in play: it guides through the first vase.</summary>
public class RegularGenie : Genie
{
    [SerializeField]
    GameObject unlockHint;

    protected override GenieStage[] CreateStages()
    {
        return new GenieStage[] { new GenieFirstVaseStage() };
    }

    public void HideUnlock()
    {
        unlockHint.SetActive(false);
    }
}
