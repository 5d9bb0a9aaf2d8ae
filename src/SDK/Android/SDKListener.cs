/*
 * Passes SDK start-up results from Java to C#. The proxy receives onFinish with a code and a
 * message, or onError with a message, and forwards each to the wrapped ISDKListener.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
	class SDKListener  :  AndroidJavaProxy
	{
		private ISDKListener listener;

		internal SDKListener(ISDKListener listener) : base(Utils.SDKListenerClassName){
			this.listener = listener;
		}

		private void onFinish(int intfinish, string str){
			listener.onFinish(intfinish, str);
		}

		private void onError(string str){
			listener.onError(str);

		}
	}
}
