/*
 * Starts and stops legacy Animation playback depending on whether renderers are on screen. Awake
 * wraps the renderers of every object tagged relatedAnimationTag, or of this object alone when no
 * tag is set, in AnimationObjectInfo. LateUpdate checks their isVisible flags each frame.
 * SetForceStop only blocks starting playback and never stops an animation already playing.
 */
using UnityEngine;

public class AnimationOptimizer : MonoBehaviour {
	
	public string relatedAnimationTag;

	private bool _forceStop;
	private GameObject[] go;
	private AnimationObjectInfo[] renderGO;
	
	// Use this for initialization
	void Awake () {
		// A null or whitespace-only tag selects single-object mode; go then stays null, which
		// LateUpdate uses to pick its branch.
		if(relatedAnimationTag!=null && !relatedAnimationTag.Trim().Equals(string.Empty))
		{
			go=GameObject.FindGameObjectsWithTag(relatedAnimationTag);
			if(go!=null)
			{
				renderGO=new AnimationObjectInfo[go.Length];
				for(int i=0; i<go.Length; i++)
				{
					renderGO[i]=new AnimationObjectInfo(go[i]);	
				}
			}
		}
		else
		{
			renderGO=new AnimationObjectInfo[1];
			renderGO[0]=new AnimationObjectInfo(gameObject);
		}
	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		if(go==null && animation==null)
		{
			return;	
		}
		
		// Single-object mode: play when any renderer of this object or its children is visible,
		// and stop when none is.
		if(animation!=null && go==null && renderGO!=null)
		{
			bool visible=false;
			for(int i=0; i<renderGO[0].r.Length; i++)
			{
				if(renderGO[0].r[i].isVisible)
				{
					visible=true;
					break;
				}
			}
		
			if(visible && !animation.isPlaying && !_forceStop)
			{
				animation.Play();
			}
			else if(!visible && animation.isPlaying)
			{
				animation.Stop();
			}
		}
		else if(go!=null && renderGO!=null)
		{
			//Trova oggetti animati visibili
			bool visible=false;

			// Group mode: a single visible renderer on any tagged object that has an Animation
			// makes the whole group play.
			for(int i=0; i<go.Length; i++)
			{	
				if(go[i].animation!=null)
				{
					for(int j=0; j<renderGO[i].r.Length; j++)
					{
						if(renderGO[i].r[j].isVisible)
						{
							visible=true;
							break;
						}				
					}				
				}	
			}
			

			
			if(visible)
			{
				if(!_forceStop)
				{
					for(int i=0; i<go.Length; i++)
					{
						if(go[i].animation!=null && !go[i].animation.isPlaying)
						{					
							go[i].animation.Play();
						}
					}
				}
			}
			else
			{				
				for(int i=0; i<go.Length; i++)
				{
					if(go[i].animation!=null && go[i].animation.isPlaying)
					{					
						go[i].animation.Stop();
					}
				}	
			}
		}		
	}
	
	public void SetForceStop(bool val)
	{
		_forceStop=val;	
	}
}

internal class AnimationObjectInfo
{
	public Renderer[] r;
	
	public AnimationObjectInfo(GameObject gameObj)
	{
		if(gameObj!=null)
		{
			// The true argument also collects renderers on inactive children.
			r=gameObj.GetComponentsInChildren<Renderer>(true);				
		}
	}
}
