/*
 * Thin logging layer: each overload passes its message, and the optional context object, to the
 * UnityEngine.Debug method of the same severity. Messages are objects that Unity turns into text.
 */
using System;
using UnityEngine;

public static class MADebug
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void Log(object message, UnityEngine.Object context)
    {
        Debug.Log(message, context);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void LogError(object message, UnityEngine.Object context)
    {
        Debug.LogError(message, context);
    }

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }

    public static void LogWarning(object message, UnityEngine.Object context)
    {
        Debug.LogWarning(message, context);
    }
}
