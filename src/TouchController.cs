/*
 * Turns keyboard keys and EasyTouch swipes into GestureType events on the static On_Gesture. A
 * coroutine polls the keyboard each frame, while swipe callbacks call Swipe with a direction code.
 * Both paths are blocked when isInputsDisabled is true or isInputControll is false.
 */
using UnityEngine;
using System.Collections;
 
public class TouchController : MonoBehaviour
{
    public delegate void GestureHandler ( GestureType type );
	
    public enum GestureType
    {
        LeftSwipe,RightSwipe,UpSwipe,DownSwipe,SingleTap,DubbleTap
    }

	/// <summary>
	/// Set on the first recognized direction of a swipe and cleared in On_SwipeEnd, so one swipe
	/// raises at most one gesture.
	/// </summary>
	private bool isAction;

    public  static event GestureHandler On_Gesture;
	/// <summary>
	/// CountDownEffect clears this when the countdown ends.
	/// </summary>
	public bool isInputsDisabled;
	public bool isInputControll = true;
	
	public static TouchController Instance;
	Vector2 insPosition;

	
	void Awake()
	{
		Instance = this;
	}
	
	void Start ()
	{
		StartCoroutine(UpdateGestures());
	}
	
	IEnumerator UpdateGestures() 
	{
		while(true)
		{
			TouchandInputControll();		
			yield return 0;
		}
	}

	 /// <summary>
	 /// Codes are 1 right, 2 left, 3 up and 4 down; any other value raises nothing.
	 /// </summary>
	 public void Swipe(int value)
    {
		if(isInputsDisabled)
		{
			return;
		}
		
		if(isInputControll)
		{
	        if(value == 1)
	        {
	            // On_Gesture is raised without a null check, so a subscriber must be attached
	            // before input arrives.
	            On_Gesture(GestureType.RightSwipe);
	        }
	        else if(value == 2)
	        {
	            On_Gesture(GestureType.LeftSwipe);
	        }
	        else if(value == 3)
	        {
	            On_Gesture(GestureType.UpSwipe);
	        }
	        else if(value == 4)
	        {
	            On_Gesture(GestureType.DownSwipe);
	        }
			value = 0;
		}
    }

    private void TouchandInputControll ()
    {
		if(isInputsDisabled)
		{
			return;
		}
		
		if(isInputControll)
		{
	        // DOWN SWIPE
	        if ( Input.GetKeyDown (KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S ))
	        {
	            On_Gesture ( GestureType.DownSwipe );
	        }
	 
	        // UP SWIPE
	        else if (Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.W))
	        {
	            On_Gesture( GestureType.UpSwipe );
	        }
	 
	        // RIGHT SWIPE
	        else if (Input.GetKeyDown (KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
	        {
	            On_Gesture ( GestureType.RightSwipe );
	        }
	 
	        // LEFT SWIPE
	        else if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
	        {
	            On_Gesture( GestureType.LeftSwipe );
	        }
	         
			// This sits outside the chain, so a tap key can fire in the same frame as a direction.
			if (Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift) || Input.GetKeyDown(KeyCode.F))
	        {
	            On_Gesture( GestureType.SingleTap);
	        }
		}
    }

    void OnEnable()
    {
        // Removed in both OnDisable and OnDestroy; removing a handler that is already gone leaves
        // a C# event unchanged.
        EasyTouch.On_SwipeStart += new EasyTouch.SwipeStartHandler(On_SwipeStart);
        EasyTouch.On_Swipe += new EasyTouch.SwipeHandler(On_Swipe);
        EasyTouch.On_SwipeEnd += new EasyTouch.SwipeEndHandler(On_SwipeEnd);
    }

    void OnDisable()
    {
      UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    /// <summary>
    /// Unsubscribe easytouch events
    /// </summary>
    void UnsubscribeEvent()
    {
        EasyTouch.On_SwipeStart -= On_SwipeStart;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }

    #region finger management

    void On_SwipeStart(Gesture gesture)
    {	
		if(gesture.fingerIndex == 0)
		{
		}
    }
   

    void On_Swipe(Gesture gesture)
    {
	   	 if(!isAction)
		    {
		         if(gesture.swipe == EasyTouch.SwipeType.Right){
		      	         isAction = true; 
		            Instance.Swipe(1);
		         }
		         else if(gesture.swipe == EasyTouch.SwipeType.Left)
		         {
		      	         isAction = true;
		              Instance.Swipe(2);
		         }
		         else if(gesture.swipe == EasyTouch.SwipeType.Up){
		      	         isAction = true;
		            Instance.Swipe(3);
		          }
		         else if(gesture.swipe == EasyTouch.SwipeType.Down)
		         {
		      	         isAction = true;
		            Instance.Swipe(4);
		         }
            } 
			gesture.deltaTime = 0;
    }

    void On_SwipeEnd(Gesture gesture)
    {
		  isAction = false;
    }

    #endregion // finger management
}
