/*
 * Scrolls the credits up and down while the static moveCredits is set, and holds them at y 0
 * otherwise.
 */
using UnityEngine;

public class SwipeForCredits : MonoBehaviour {
	
	public float _min;
	public float _max;
	
	private	Vector3 _targetVal;
	
	public static bool moveCredits;
	
	void Start () {
		_targetVal = transform.position;
		_targetVal.y = _min;
	
	}
	
	void OnDisable()
	{
		_targetVal.y = 0;
		transform.position = new Vector3(transform.position.x,-0.5f,transform.position.z);
	}
	
	
	void Update () {
		
		if( ! moveCredits )
		{
			if(_targetVal.y != 0)
			{
				_targetVal.y = 0;
			}
			transform.position = new Vector3(transform.position.x,0,transform.position.z);
			
			return;
		}
		if(StaticVariables.forMobile)
		{
			// With no touch or mouse press, the credits drift up by 0.25 units a second; a drag
			// adds its movement scaled by the frame time.
			if (Input.touchCount == 0)
		    {
				_targetVal.y += Time.deltaTime / 4 ;
		    }
			else
			{
				foreach(Touch touch in Input.touches)
				{
					if (touch.phase == TouchPhase.Moved)
					{
						_targetVal.y += touch.deltaPosition.y * Time.deltaTime * 1;
					}
					
				}
			}
		}
		else
		{
		  	if (Input.GetMouseButton (0)) {
				
			
				
				_targetVal.y += Input.GetAxis("Mouse Y") * Time.deltaTime * 1;
				
				
				
	    	}
			else
			{
				_targetVal.y += Time.deltaTime / 4 ;
			}
		}
		_targetVal.y  = Mathf.Clamp(_targetVal.y, _min, _max);
		
		// Reaching _max restarts the target at 0, so the credits loop.
		if(_targetVal.y >= _max)
		{
			_targetVal.y = 0;
			transform.position = new Vector3(transform.position.x,0,transform.position.z);
		}
		
		// Each frame moves a share of 2 times the frame time toward the target, so the motion
		// eases in rather than jumping.
		transform.position = Vector3.Lerp(transform.position,_targetVal,Time.deltaTime * 2);
		
	}
}
