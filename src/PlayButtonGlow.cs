/*
 * Swaps the play button between two textures about once a second, so it appears to glow.
 */
using UnityEngine;

public class PlayButtonGlow : MonoBehaviour {
	
	public Texture[] _play;
	
	public GUITexture _targetTexture;
	
	float startTime;
	void Start()
	{
		startTime = Time.time;
	}
	
	void Update() {
		
	if( Time.time > startTime +1)
	{
		// Any texture other than _play[0] switches to _play[0].
		if(_targetTexture.texture == _play[0])
			{
				_targetTexture.texture = _play[1];
			}
			else
			{
				_targetTexture.texture = _play[0];
			}
		startTime = Time.time;
	}
	
	}
}
