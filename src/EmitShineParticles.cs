/*
 * Plays a one-second burst of shine particles with a sound from this object's ParticleEmitter and
 * AudioSource, exposing a scene-wide instance that Start sets to itself.
 */
using UnityEngine;

public class EmitShineParticles : MonoBehaviour 
{
	static EmitShineParticles instance;

	public static EmitShineParticles Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<EmitShineParticles>();
			}
			return instance;
		}
		set
		{
			instance = value;
		}
	}
	
	void Start () 
	{
		instance = this;
	}
	
	public void EmitTheParticles ()
	{
		GetComponent<ParticleEmitter>().emit = true;
		GetComponent<AudioSource>().Play();
		// The emitter is switched off after one second via a name-based Invoke, so the method name
		// must stay in sync.
		Invoke ("StopEmittingParticles", 1);
	}

	void StopEmittingParticles ()
	{
		GetComponent<ParticleEmitter>().emit = false;
	}
}
