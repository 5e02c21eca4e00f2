/*
 * Declares the callback signatures that the game's systems pass to each other, plus invokers for
 * two of them, the load-completion and token-received delegates. Callers can call safe_invoke on
 * an event field that has no subscribers: the extension method receives null and just returns.
 */
using System;
using System.Collections;
using UnityEngine;
using socialapi;

// The game's own callback types.
public delegate void EventDispatcherDelegate(SimpleEvent e);
public delegate void BaseclassCallbackDelegate(Baseclass bc);
public delegate void CommandDelegate(RequestData request);
public delegate Hashtable TurboObjectDelegate(ObjectBase obj);
public delegate void TopsManagerCallbackDelegate(Hashtable json);
public delegate void OnBudleLoadDelegate(UnityEngine.Object asset);
public delegate void OnBundleLoadFailed(string error, string bundle);
public delegate void ClanInfoDelegate(ClanInfoBase clan_info);
public delegate FriendListFilterData FriendListFilterDelegate(SocApiUser friend);
public delegate void TestPathCallback(bool has_path);
public delegate void OnDialogOpen(BaseDialog dlg);
public delegate void SelectColorDelegate(int value);
public delegate void IndexCallbackDelegate(int index);
public delegate void OnSkillSelected(int skill);
public delegate int NoGoldTimerDelegate();
public delegate void UnitAttackDelegate(UnitBase unit);
public delegate void DailyGiftSelected(DailyGiftDialogItem item);
public delegate void OnUnitSelected(SelectSkillDialogItem item);
public delegate void OnWallDestory(ObjectBase wall);
public delegate void UserPopupDelegate(string action);
public delegate void ScrollDelegate(float value);
public delegate void SimpleCallback(GameObject go);
public delegate void PveClickDelegate();
public delegate void OnLoadCompleted(string url, string error, bool success);
public delegate void OnTokenAndSecretReceived(string info);

/// <summary>Invokes each handler on its own, so one failing handler doesn't stop the rest.</summary>
public static class DelegateExtensions
{
    public static void safe_invoke(this OnLoadCompleted handler, string url, string error, bool success)
    {
        if (handler == null)
            return;
        // GetInvocationList returns the subscribers in the order they were added, so handlers run
        // in subscription order; a single-target delegate yields a one-element list.
        foreach (OnLoadCompleted d in handler.GetInvocationList())
        {
            // Exceptions are logged with their stack trace and swallowed; the caller never sees
            // them and gets no sign that a handler failed.
            try { d(url, error, success); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    /// <summary>
    /// Same pattern as the OnLoadCompleted overload; the compiler picks this overload by the
    /// handler's delegate type.
    /// </summary>
    public static void safe_invoke(this OnTokenAndSecretReceived handler, string info)
    {
        if (handler == null)
            return;
        foreach (OnTokenAndSecretReceived d in handler.GetInvocationList())
        {
            try { d(info); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
