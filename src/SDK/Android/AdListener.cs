/*
 * Passes Java-side ad callbacks to C#. Unity's proxy calls these private methods by name from Java
 * and hands each loaded, error or dismissed event, with its param, to the wrapped IAdListener.
 * Their names and signatures have to match the Java interface.
 */
using UnityEngine;
using SDK.Android;
using SDK.Common;

namespace SDK.Android
{
	class AdListener  :  AndroidJavaProxy
	{
		private IAdListener listener;
		
		internal AdListener(IAdListener listener) : base(Utils.AdsListenerClassName){
			this.listener = listener;
		}

		private void onLoaded(string param){
			listener.onLoaded(param);
		}
		
		private void onError(string param, string error){
			listener.onError(param, error);
		}
		
		private void onDismissed(string param){
			listener.onDismissed(param);
		}
		
	}
}
