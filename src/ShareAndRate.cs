/*
 * Shares a plain-text message on Android using Unity's Java bridge. OnAndroidTextSharingClick
 * starts a coroutine that builds an ACTION_SEND intent from Subject and Body. The coroutine then
 * hands the intent to the current Unity activity.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShareAndRate : MonoBehaviour {

	public string Subject = "حمل لعبة (واجب الجيش )  ... لعبة لمكافحة الارهاب فى سيناء ";

	public string Body = "https://play.google.com/store/apps/details?id=com.example.app";

	


	public void OnAndroidTextSharingClick()
	{
		StartCoroutine(ShareAndroidText());
	}
	
	IEnumerator ShareAndroidText()
	{    
		// Waiting for the end of the frame lets the current frame finish rendering before the Java
		// calls start.
		yield return new WaitForEndOfFrame();
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), Subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Body);


		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		// Wrapping the intent in a chooser asks the user to pick the target app instead of opening
		// one directly.
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share in    ");
		currentActivity.Call("startActivity", jChooser);
	}


	public void OniOSTextSharingClick()
	{


}
	
}
