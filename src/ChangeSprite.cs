using UnityEngine;

public class ChangeSprite : MonoBehaviour
{
    SpriteRenderer spriteRenderer;

    public Sprite[] Sprites;
    int index = 0;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Mouse0)){
            index++;
            // Wraps back to the first sprite; an empty array throws at the index below.
            if(index >= Sprites.Length){
                index = 0;
            }
            // The first click shows the second sprite, since index starts at 0 before any click.
            spriteRenderer.sprite = Sprites[index];
        }
    }
}
