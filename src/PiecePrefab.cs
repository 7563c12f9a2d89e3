/*
 * Sets up a track piece each time it is enabled. The stored local curve points are turned into
 * world positions, and one random entry from each of the obstacle, decoration, enemy and coin
 * lists is switched on while the others are switched off. MakeSmoothCurve separately turns a point
 * array into a smooth Bézier curve, with smoothness controlling how many points it returns.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


[Serializable]
public class PiecePrefab : MonoBehaviour{
	public Transform NextPath;
	public Transform NextPathRight;
	public TriggerState type;
	public GameObject StartNode;
	public GameObject EndNode;
	public GameObject EndRightNode;
	public float rotationoffest;
	public Transform reviveLookAt;
	public Transform nimusRevivePoint;
	
	public List<Transform> Path = new List<Transform>();
	public List<Vector3> PathCurved = new List<Vector3>();
	public List<Vector3> PathCurvedFinal = new List<Vector3>();
	public float smoothness = 1f;
	
	public List<GameObject> Obstacles = new List<GameObject>();
	
	public List<GameObject> DecorationsLeftSide = new List<GameObject>();
	public List<GameObject> DecorationsRightSide = new List<GameObject>();
	public List<GameObject> DecorationsOnTrack = new List<GameObject>();
	public List<GameObject> Enemies = new List<GameObject>(); 
	public List<GameObject> Coins = new List<GameObject>();
	
	public void OnEnable () 
	{
		Init ();
	}
	
	
	public void Init ()
	{
		PathCurvedFinal.Clear ();	
		// PathCurved stays in local space; rebuilding from it on every enable keeps points from
		// being transformed twice.
		PathCurvedFinal.AddRange (PathCurved.ToArray ());
			
			
		for (int i = 0; i < PathCurvedFinal.Count; i++) 
		{
			 // The world positions use the piece's position, rotation and scale at the moment it
			 // is enabled.
			 PathCurvedFinal[i] = transform.TransformPoint (PathCurvedFinal[i]);  
		}
		
		// Random.Range with int arguments excludes the maximum, so with 3 obstacles it picks 0, 1
		// or 2; an empty list gives 0 and the loop below does nothing.
		int main = UnityEngine.Random.Range (0, Obstacles.Count);
	
		for (int i = 0; i < Obstacles.Count; i++) 
		{		
			if(main == i ) {
			
				Obstacles[i].SetActive (true);	
		
			} else{
				
				Obstacles[i].SetActive (false);	

			} 		
		}

		//Decoration left side spawn
		main = UnityEngine.Random.Range (0, this.DecorationsLeftSide.Count);
	
		for (int i = 0; i < DecorationsLeftSide.Count; i++) 
		{		
			if(main == i ) {
				DecorationsLeftSide[i].SetActive (true);
			} else{
				DecorationsLeftSide[i].SetActive (false);	
			} 		
		}
		 
		//Decoration right side spawn
		main = UnityEngine.Random.Range (0, this.DecorationsRightSide.Count);
	
		for (int i = 0; i < DecorationsRightSide.Count; i++) 
		{		
			if(main == i ) {
				DecorationsRightSide[i].SetActive (true);
			} else{
				DecorationsRightSide[i].SetActive (false);		
			} 		
		}
		
		//Decoration ontrack spawn
		main = UnityEngine.Random.Range (0, this.DecorationsOnTrack.Count);
	
		for (int i = 0; i < DecorationsOnTrack.Count; i++) 
		{		
			if(main == i ) {
				DecorationsOnTrack[i].SetActive (true);
			} else{
				DecorationsOnTrack[i].SetActive (false);		
			} 		
		}
		
		//Enemies spawn
		main = UnityEngine.Random.Range (0, this.Enemies.Count);
	
		for (int i = 0; i < Enemies.Count; i++) 
		{		
			if(main == i ) {
				Enemies[i].SetActive (true);
			} else{
				Enemies[i].SetActive (false);	
			} 		
		}
		

		//Currency spawn
		main = UnityEngine.Random.Range (0, this.Coins.Count);
	
		for (int i = 0; i < Coins.Count; i++) 
		{		
			if(main == i ) {
				Coins[i].SetActive (true);
				// Every child is switched on again, so the chosen coin group shows all its coins
				// even if some were turned off before.
				foreach(Transform child in Coins[i].transform) {
					child.gameObject.SetActive(true);
				}
			} else{
				Coins[i].SetActive (false);	
			} 		
		}
	
	}
	
    public Vector3[] MakeSmoothCurve(Vector3[] arrayToCurve)
	{
      int pointsLength = 0;
      int curvedLength = 0;
       
      // Keeps the count of output points at least one per input point.
      if(smoothness < 1.0f) smoothness = 1.0f;  
         
      pointsLength = arrayToCurve.Length;
 
      // With 4 points and smoothness 2, curvedLength is 7, and the loop makes 8 points at t = 0,
      // 1/7, …, 1. An empty array makes this -1, which the List constructor rejects.
      curvedLength = (pointsLength*Mathf.RoundToInt(smoothness))-1;
      List<Vector3> curvedPoints = new List<Vector3>(curvedLength);
 
       float t = 0.0f;
       for(int pointInTimeOnCurve = 0;pointInTimeOnCurve < curvedLength+1;pointInTimeOnCurve++){
          t = Mathf.InverseLerp(0,curvedLength,pointInTimeOnCurve);
           
          // Each t step starts from a new copy because the loops below overwrite the points in
          // place.
          List<Vector3> points = new List<Vector3>(arrayToCurve);
            
          // Each pass blends neighbouring points at t, leaving one fewer point, until points[0] is
          // the curve point at t, as in de Casteljau's method.
          for(int j = pointsLength-1; j > 0; j--){
              for(int i = 0; i < j; i++){
                  points[i] = (1-t)*points[i] + t*points[i+1];
              }
          }      
          
          curvedPoints.Add(points[0]);
      } 
      return(curvedPoints.ToArray());
 	} 
}
