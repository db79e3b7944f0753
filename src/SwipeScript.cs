/*
 * While the static canControl is set, scrolls the store list up and down by touch or mouse drag
 * between _min and _max, easing toward the target each frame.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour {
	
	public float _min;
	public float _max;
	
	private	Vector3 _targetVal;
	
	public static bool canControl;
	
	void Start () {
		_targetVal = transform.position;
		_targetVal.y = _min;
	
	}
	
	void OnEnable()
	{
		// Each enable locks scrolling until other code sets canControl, as
		// MenuManager.OnStoreClick does.
		canControl = false;
	}
	
	void OnDisable()
	{
		_targetVal.y = 0;
		transform.position = new Vector3(transform.position.x,-0.5f,transform.position.z);
	}
	
	
	void Update () {
		
		if( ! canControl)
		{
			// Unlike the credits, the list is not moved back here, so it stays where it stopped.
			if(_targetVal.y != 0)
			{
				_targetVal.y = 0;
			}
			return;
		}
		if(StaticVariables.forMobile)
		{
			foreach(Touch touch in Input.touches)
				{
					if (touch.phase == TouchPhase.Moved)
					{
						_targetVal.y += touch.deltaPosition.y * Time.deltaTime * 1;
					}
					
				}
		}
		else
		{
		  	if (Input.GetMouseButton (0)) {
				
			
				
				_targetVal.y += Input.GetAxis("Mouse Y") * Time.deltaTime * 1;
				
				
				
	    	}
		}
		_targetVal.y  = Mathf.Clamp(_targetVal.y, _min, _max);
		
		transform.position = Vector3.Lerp(transform.position,_targetVal,Time.deltaTime * 2);
		
	}
}
