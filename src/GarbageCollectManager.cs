/*
 * Forces a full garbage collection every frameFreq frames; zero would make the modulo throw.
 */
using UnityEngine;



public class GarbageCollectManager : MonoBehaviour {
	
	public int frameFreq = 30;
	
	void Update () 
	{
		if (Time.frameCount % frameFreq == 0) 
		{
		    System.GC.Collect();    
		}
	}
}
