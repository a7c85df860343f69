/*
 * Labels the offset between two transforms in the editor and at runtime. OnGUI places a box at
 * their midpoint on screen that shows the x, y and z differences. OnDrawGizmos draws a yellow line
 * from each end toward the other.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DistanceVisualizer : MonoBehaviour
{
    [SerializeField]
    private Transform from;
    [SerializeField]
    private Transform to;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnGUI()
    {
        if(from != null && to != null)
        {
            Vector3 diffVector = to.position - from.position;

            Vector3 centerWorldPos = from.position + (to.position - from.position) / 2;

            Rect rect = new Rect();
            // The box side is a tenth of this screen-space length. For example, a length of 300
            // gives a 30-pixel square.
            float offsetScreenLength = Camera.main.WorldToScreenPoint(to.position - from.position).magnitude;
            rect.width = offsetScreenLength * 0.1f;
            rect.height = rect.width;

            Vector3 center = Camera.main.WorldToScreenPoint(centerWorldPos);

            // Screen coordinates count y from the bottom but GUI rects count it from the top, so y
            // is flipped.
            rect.center = new Vector2(center.x, Screen.height - center.y);

            GUI.Box(rect,diffVector.x.ToString("0.00") + "\n"+diffVector.y.ToString("0.00")+ "\n" + diffVector.z.ToString("0.00"));
        }
    }

    void OnDrawGizmos(){
        if(from != null && to != null){
            Gizmos.color = Color.yellow;

            float distance = Vector3.Distance(from.position, to.position);

            // Each line covers 40% of the span from its own end, which leaves the middle 20% open
            // around the label.
            Gizmos.DrawLine(from.position, from.position + (to.position - from.position).normalized * distance * 0.4f);
            Gizmos.DrawLine(to.position, to.position + (from.position - to.position).normalized * distance * 0.4f);
        }
    }
}
