/*
 * When the inspector toggle is set, each tower section's sprite advances to the next entry in
 * TowerSprites, wrapping around at the end. Sections are matched to list entries by sprite name.
 * The last section's new sprite name is written into the object's name and printed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TestClimbers : MonoBehaviour
{
    [SerializeField]
    bool ChangeSpriteTowerNow;
    [SerializeField]
    SpriteRenderer[] TowerSections;
    [SerializeField]
    Sprite[] TowerSprites;

    // Update is called once per frame
    void Update()
    {
        if(ChangeSpriteTowerNow){
            // Cleared first so that one toggle gives exactly one advance.
            ChangeSpriteTowerNow = false;
            ChangeSpriteTower();
        }
       
    }

    void ChangeSpriteTower(){
        for (int i = 0; i < TowerSections.Length; i++)
        {
            for (int j = 0; j < TowerSprites.Length; j++)
            {
                if (TowerSections[i].sprite.name == TowerSprites[j].name)
                {
                    // Wraps around the list. With three sprites, a match at j = 2 gives index 3,
                    // which becomes 0.
                    int index = j+1;
                    if (index >= TowerSprites.Length)
                    {
                        index = 0;
                    }
                    TowerSections[i].sprite = TowerSprites[index];
                    if (TowerSections[i] == TowerSections[TowerSections.Length-1])
                    {
                        gameObject.name = "TestClimbers ("+TowerSections[i].sprite.name+")";
                        print("ChangeSpriteTower: "+ TowerSections[i].sprite.name);
                    }
                    // Stops after the first name match so that a section advances only one step.
                    break;
                }
            }
        }
    }
}
