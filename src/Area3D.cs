/*
 * A serializable box in 3D space, given by a position, a size and a pivot that shifts its center.
 * Edges, containment tests and random points are all measured from that shifted center, while the
 * gizmo marks the unshifted position.
 */
using UnityEngine;
using System;

[Serializable]
public class Area3D {

	/// <summary>
	/// The pivot is in units of size: with position (0,0,0), size (4,2,2) and pivot (0.5,0,0), the
	/// center is (2,0,0), so Left is 0 and Right is 4.
	/// </summary>
	public Vector3 PositionWithPivot 
	{
		get { 
			return position + Vector3.Scale( pivot, size);
		}
	}

	public Vector3 position = Vector3.zero;
	public Vector3 size = Vector3.one;
	public Vector3 pivot = Vector3.zero;



	public float Left {
		get {
			return PositionWithPivot.x - size.x/2.0f;
		}
	}
	
	public float Right {
		get {
			return PositionWithPivot.x + size.x/2.0f;
		}
	}
	
	public float Bottom {
		get {
			return PositionWithPivot.y - size.y/2.0f;
        }
	}
	
	public float Top {
		get {
			return PositionWithPivot.y + size.y/2.0f;
        }
	}

	public float Front {
		get {
			return PositionWithPivot.z - size.z/2.0f;
		}
	}
	
	public float Back {
		get {
			return PositionWithPivot.z + size.z/2.0f;
		}
	}

	/// <summary>
	/// Only x and y are tested, so a 2D point inside the box's footprint counts as contained at any
	/// depth.
	/// </summary>
	public bool Contains(Vector2 point) {
		if(point.x < Left || point.x > Right ) {
			return false;
		}
		if(point.y < Bottom || point.y > Top ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Edges are inclusive: a point lying exactly on a face counts as inside.
	/// </summary>
	public bool Contains(Vector3 point) {
		if(point.x < Left || point.x > Right ) {
			return false;
		}
		if(point.y < Bottom || point.y > Top ) {
			return false;
		}
		if(point.z < Front || point.z > Back ) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Each axis is drawn independently within half the size either side of the pivoted center; a
	/// null rnd is passed straight through to Utils.RndRange.
	/// </summary>
	public Vector3 GetRndPoint(System.Random rnd = null) {
		return PositionWithPivot + new Vector3(Utils.RndRange(-size.x/2.0f, size.x/2.0f, rnd) , Utils.RndRange(-size.y/2.0f, size.y/2.0f, rnd) , Utils.RndRange(-size.z/2.0f, size.z/2.0f, rnd));
	}

	public Vector3 GetRndPointToLeft(float x, System.Random rnd = null) {
		// The offset is taken from the pivoted center, around which the point is placed.
		x -= PositionWithPivot.x;
		// Clamping keeps the lower bound no greater than the upper one when x lies left of the
		// box.
		if(x < -size.x/2.0f) {
			x = -size.x/2.0f;
		}
		// With center x 2, size.x 4 and x 3, the local limit is 1, so x is drawn from [-2, 1] and
		// the world x falls in [0, 3].
		return PositionWithPivot + new Vector3(Utils.RndRange(-size.x/2.0f, x, rnd) , Utils.RndRange(-size.y/2.0f, size.y/2.0f, rnd) , Utils.RndRange(-size.z/2.0f, size.z/2.0f, rnd));
	}

	public Vector3 GetRndPointToRight(float x, System.Random rnd = null) {
		x -= PositionWithPivot.x;
		// Mirrors the left case: x is clamped so it never exceeds the right edge, keeping the
		// range ordered.
		if(x > size.x/2.0f) {
			x = size.x/2.0f;
		}
		return PositionWithPivot + new Vector3(Utils.RndRange(x, size.x/2.0f, rnd) , Utils.RndRange(-size.y/2.0f, size.y/2.0f, rnd) , Utils.RndRange(-size.z/2.0f, size.z/2.0f, rnd));
	}

	public void OnDrawGizmosSelected() {
		Gizmos.color = Color.magenta;
		Gizmos.DrawWireCube(PositionWithPivot, size);
		// The small solid cube scales with the box's diagonal and marks the raw position, showing
		// how far the pivot moves the wire box.
		Gizmos.DrawCube(position, Vector3.one * (size.magnitude /30.0f));
	}

	

}
