/*
 * Holds one SDKControl in a static field that survives scene loads; splControl.Awake assigns it.
 */
using SDK.Api;
using UnityEngine;

public class ConstantSdk {
	public static SDKControl sdkControl = null;
}
