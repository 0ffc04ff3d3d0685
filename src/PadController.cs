/*
 * Asks for confirmation through an EtceteraAndroid alert when Escape is released, and quits if the
 * user agrees.
 */
using UnityEngine;

public class PadController : MonoBehaviour {

	void Start()
	{
		DontDestroyOnLoad(this);
	}
	
	void Update()
	{
		if( Input.GetKeyUp( KeyCode.Escape ) ) 
		{
			EtceteraAndroid.showAlert( "Exit", "Exit App?", "Yes", "Not Now" );
		}
	}
	
	void OnEnable()
	{
		// The handler is added in OnEnable and removed in OnDisable, so a disabled object receives
		// no clicks.
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
	}
	
	void OnDisable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
	}
	
	void alertButtonClickedEvent( string positiveButton )
	{
		// Matches the button text shown in the alert. Choosing Not Now does nothing.
		if( positiveButton == "Yes" )
			Application.Quit();	
		else if( positiveButton == "Not Now" )
		{
		
		}	
	}
}
