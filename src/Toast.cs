/*
 * Passes a message and duration to a new Java admob.admob object, then disposes the wrapper.
 */
using UnityEngine;
public class Toast {
	public static int LENGTH_SHORT;

	public static int LENGTH_LONG=1;

	public static void showText(string message,int duration){
		AndroidJavaObject javaObject=new AndroidJavaObject("admob.admob",message,duration);
		javaObject.Dispose();
		

		
	}
}
