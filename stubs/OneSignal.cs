// Stand-in for the OneSignal push SDK (global OneSignal): no push service here. Init is logged and
// the handler is kept; no notification ever comes.
using System;
using UnityEngine;

public class OSNotificationOpenedResult { }

public static class OneSignal
{
    public enum OSInFocusDisplayOption { None, InAppAlert, Notification }

    public static OSInFocusDisplayOption inFocusDisplayType;

    public static Builder StartInit(string appId) => new Builder { appId = appId };

    public class Builder
    {
        internal string appId;
        internal Action<OSNotificationOpenedResult> opened;

        public Builder HandleNotificationOpened(Action<OSNotificationOpenedResult> handler)
        {
            opened = handler;
            return this;
        }

        public void EndInit() => Debug.Log("OneSignal started " + appId);
    }
}
