/*
 * Faces this sprite and every child sprite left or right by setting flipX and mirroring child x
 * offsets; with overrideAnimation set, the facing is reapplied every LateUpdate.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class Flippable : MonoBehaviour {
	public enum FlipDirection{
		Left = -1,
		Right = 1
	}
	private float currentDir;	
	private SpriteRenderer[] _spriteRenderers;
	private SpriteRenderer[] spriteRenderers{
		get{
			if(_spriteRenderers == null){
				_spriteRenderers = GetComponentsInChildren<SpriteRenderer>(true);
			}
			return _spriteRenderers;
		}		
	}
	
	public bool overrideAnimation;
	
	public void SetDirection(float dir){
		if(dir == 0)return;
		// An unset direction of 0 counts as right, so a first left call mirrors offsets.
		float prevDir = currentDir == -1 ? -1 : 1;
		currentDir = Mathf.Sign(dir);
		for(int i = 0; i < spriteRenderers.Length; i++){
			spriteRenderers[i].flipX = currentDir == -1;
            // Child offsets are mirrored only when the facing changes, so repeated calls keep them.
            spriteRenderers[i].transform.localPosition = new Vector3(spriteRenderers[i].transform.localPosition.x*currentDir*prevDir, spriteRenderers[i].transform.localPosition.y, spriteRenderers[i].transform.localPosition.z);
		}
	}
	
	void LateUpdate(){
		// Reapplying the same direction keeps offsets, since x*d*d equals x, but restores flipX.
		if(overrideAnimation){
			SetDirection(currentDir);
		}
	}
	
	public void SetDirection(FlipDirection flipDirection){
		SetDirection( flipDirection == FlipDirection.Left ? -1f : 1f );
	}
}
