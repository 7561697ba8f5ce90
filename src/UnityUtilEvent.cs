/*
 * Serializable UnityEvent types with no argument or one bool, float, int or Transform argument,
 * usable as Inspector-wired fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
[Serializable]
public class VoidEvent:UnityEvent
{
}
[Serializable]
public class BoolEvent : UnityEvent<bool>
{
}
[Serializable]
public class FloatEvent : UnityEvent<float>
{
}
[Serializable]
public class IntEvent : UnityEvent<int>
{
}
[Serializable]
public class TransformEvent : UnityEvent<Transform>
{
}
