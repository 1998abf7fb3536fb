/*
 * Each frame places this object five units along magnete's local down axis, plus 0.3 world units
 * lower.
 */
using UnityEngine;


public class AnimazioneParticellareMagnete:MonoBehaviour 
{
	public Transform magnete;

	
	private Transform _transf;
	
	void Start()
	{
		_transf = transform;	
	}
	
	void Update()
	{
		if(magnete!= null)
		{
			_transf.position =magnete.position-magnete.transform.up*5-new Vector3(0,0.3f,0);	
		}
	}
}
