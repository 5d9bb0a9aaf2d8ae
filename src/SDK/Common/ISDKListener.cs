/*
 * Callbacks for SDK completion, with an integer and a string, or for an error message.
 */
using UnityEngine;

namespace SDK.Common
{
    internal interface ISDKListener
    {
        void onFinish(int intfinish, string str);

        void onError(string str);
    }
}
