/*
 * Awake keeps this component in a static field and builds the Android plugin object through
 * Unity's Java bridge.
 */
using UnityEngine;

[System.Serializable]
public class CallAdd : MonoBehaviour {

	static CallAdd s_Controller;
	static AndroidJavaObject jo;

	public virtual void Awake() 
	{
    	// Each Awake overwrites both statics, so the latest instance wins.
    	s_Controller = this;
		jo = new AndroidJavaObject("com.example.googleplayplugin.playbanerad");
	}

}
