/*
 * Moves every child SpriteRenderer, inactive ones included, onto the OverlayScreen's sorting layer
 * while saving each one's original layer and order, then puts those back once on removal.
 */
using UnityEngine;

public class OverlayObject : MonoBehaviour, IPoolable {
	struct SpriteRendData {
		public SpriteRenderer sRend;
		public int sortingLayerID;
		public int sortingOrder;
	}

	private OverlayScreen overlayScreen;

	private bool removed;

	private SpriteRendData[] data;

	void IPoolable.PoolAwake(bool firstTime) { }
	void IPoolable.PoolStart(bool firstTime) { }

	void IPoolable.PoolOnDestroy() {
		AutoRemove();
	}

	public void Initialize(OverlayScreen overlayScreen) {
		removed = false;
		this.overlayScreen = overlayScreen;

		SpriteRenderer[] sRends = GetComponentsInChildren<SpriteRenderer>(true);
		data = new SpriteRendData[sRends.Length];

		for(int i = 0; i < data.Length; i++) {
			data[i].sRend = sRends[i];
			data[i].sortingLayerID = sRends[i].sortingLayerID;
			data[i].sortingOrder = sRends[i].sortingOrder;
			// The old layer's value times 100 plus its order keeps the original stacking inside
			// the single overlay layer; layer value 2 with order 5 becomes 205.
			int overlayOrder = SortingLayer.GetLayerValueFromID(sRends[i].sortingLayerID) * 100 + sRends[i].sortingOrder;

			sRends[i].sortingLayerID = overlayScreen.GetSortingLayerID();
			sRends[i].sortingOrder = overlayOrder;
		}
	}

	void OnDestroy() {
		AutoRemove();
	}

	public void AutoRemove() {
		// Pool teardown and OnDestroy both reach this, and the flag makes the restore and removal
		// run only once.
		if(removed) {
			return;
		}

		removed = true;

		overlayScreen.Remove(this);

		for(int i = 0; i < data.Length; i++) {
			data[i].sRend.sortingLayerID = data[i].sortingLayerID;
			data[i].sRend.sortingOrder = data[i].sortingOrder;
		}
		data = null;

		Destroy(this);
	}
}
