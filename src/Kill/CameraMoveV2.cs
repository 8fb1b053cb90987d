/*
 * Turns the camera by dragging a touch on the right half of the screen, and only while
 * Player_Health.Game_On is true. A touch that begins or holds still records its position and the
 * current angles as the drag origin. Movement then sets yaw and pitch relative to that origin,
 * clamps the pitch and applies the rotation.
 */
using UnityEngine;

namespace Kill {
	public class CameraMoveV2 : MonoBehaviour
	{
		public  static bool StopLost;
	    Vector3 firstpoint;
	    Vector3 secondpoint;
		float xAngle;
		float yAngle;
		float xAngTemp;
		float yAngTemp;
		/// <summary>
		/// Holds the current yaw (xAngle) for other scripts to read.
		/// </summary>
		public static float yvalue;
		// Use this for initialization
		void Start ()
		{
			Input.multiTouchEnabled= true;
			xAngle = 0.0f;
			yAngle = 0.0f;
			transform.rotation = Quaternion.Euler( yAngle, xAngle, 0.0f );
		}
		
		// Update is called once per frame
		void LateUpdate ()
		{
            if (Player_Health.Game_On)
            {
                foreach (Touch t in Input.touches)
			{
				if (Input.touchCount>0)
				{
					if (t.position.x >Screen.width/2){
					if (t.phase == TouchPhase.Began) {
                        if (t.position.x > Screen.width / 2)
                        {
                            firstpoint = t.position;
                            xAngTemp = xAngle;
                            yAngTemp = yAngle;
                        }
                    }
                    if (t.phase == TouchPhase.Stationary) {
                        if (t.position.x > Screen.width / 2)
                        {
                            firstpoint = t.position;
                            xAngTemp = xAngle;
                            yAngTemp = yAngle;
                        }
                    }
                    if(t.phase == TouchPhase.Moved){
                        if (t.position.x > Screen.width / 2)
                        {
                            secondpoint = t.position;
                            //calc the angle 
                            xAngle = xAngTemp + (secondpoint.x - firstpoint.x) * 190.0f / Screen.width;
                        yAngle = yAngTemp - (secondpoint.y - firstpoint.y) * 90.0f / Screen.height;
                        //clamp the angle
                            yAngle = Mathf.Clamp (yAngle, -80, 60);
                            transform.rotation = Quaternion.Euler (yAngle, xAngle, 0.0f );
                            yvalue = xAngle;
                    }
                }
				}
	  
	        }
		    }
        }
        }

    }
}
