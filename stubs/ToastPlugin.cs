// Stand-in for the Android toast plug-in: prints the toast's text.
using UnityEngine;

namespace ToastPlugin
{
    public static class ToastHelper
    {
        public static void ShowToast(string text, bool isLong) => Debug.Log("toast: " + text);
    }
}
