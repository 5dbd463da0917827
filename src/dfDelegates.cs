/*
 * Delegate signatures for UI events. All but the gesture delegate carry a dfEventCategory
 * attribute holding a category string. Most take a dfControl first, followed by event-specific
 * data. The generic property and value delegates pass the new value typed as T, and the gesture
 * delegate is restricted to dfGestureBase subtypes.
 */
using UnityEngine;

[dfEventCategory("Child Controls")]
public delegate void ChildControlEventHandler(dfControl container, dfControl child);

[dfEventCategory("General")]
public delegate void ControlCallbackHandler(dfControl control);

[dfEventCategory("Mouse Input")]
public delegate void ControlMultiTouchEventHandler(dfControl control, dfTouchEventArgs touchData);

[dfEventCategory("Drag and Drop")]
public delegate void DragEventHandler(dfControl control, dfDragEventArgs dragEvent);

[dfEventCategory("Focus")]
public delegate void FocusEventHandler(dfControl control, dfFocusEventArgs args);

[dfEventCategory("Keyboard Input")]
public delegate void KeyPressHandler(dfControl control, dfKeyEventArgs keyEvent);

[dfEventCategory("Mouse Input")]
public delegate void MouseEventHandler(dfControl control, dfMouseEventArgs mouseEvent);

[dfEventCategory("Properties")]
public delegate void PropertyChangedEventHandler<T>(dfControl control, T value);

[dfEventCategory("Animation Events")]
public delegate void TweenNotification(dfTweenPlayableBase sender);

/// <summary>
/// Unlike PropertyChangedEventHandler, the sender here is a plain object rather than a dfControl.
/// </summary>
[dfEventCategory("Properties")]
public delegate void ValueChangedEventHandler<T>(object sender, T value);

public delegate void dfGestureEventHandler<T>(T gesture) where T : dfGestureBase;
