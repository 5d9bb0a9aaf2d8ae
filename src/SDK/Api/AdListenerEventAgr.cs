using System;

namespace SDK.Api
{
	/// <summary>
	/// What an ad event carries: the placement, and the error for AdError.
	/// </summary>
	public class AdListenerEventAgr : EventArgs
	{
		public string param;
		public string error;
	}
}
