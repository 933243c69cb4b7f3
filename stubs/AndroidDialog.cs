// Stand-in for the device's native dialog (not available here): Create shows it, and the player's
// answer, handed on by the host, raises ActionComplete.
using System;
using UnityEngine;

public enum AndroidDialogResult { YES, NO, CLOSED }

public class AndroidDialog
{
    /// <summary>The dialog on screen, if any.</summary>
    public static AndroidDialog Open { get; private set; }
    public string title, message;
    public event Action<AndroidDialogResult> ActionComplete;

    public static AndroidDialog Create(string title, string message)
    {
        Debug.Log("Dialog: " + title + " - " + message);
        return Open = new AndroidDialog { title = title, message = message };
    }

    /// <summary>The player's answer.</summary>
    public void Answer(AndroidDialogResult result)
    {
        if (Open == this) Open = null;
        if (ActionComplete != null) ActionComplete(result);
    }
}
