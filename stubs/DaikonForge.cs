// Stand-in for the Daikon Forge GUI library (the df… types): only the members the scripts in src/ call.
// Mouse events reach scripts through Host.Tap; a slider's OnValueChanged is raised when its Value changes.
// Events go to the scripts on the control's own object and on every object above it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class dfControl : MonoBehaviour
{
    public bool IsVisible = true;
    public bool IsInteractive = true;
    public float Opacity = 1;
    public int ZOrder;
}

public class dfPanel : dfControl { }
public class dfButton : dfControl { }
public class dfTextureSprite : dfControl { }
public class dfLabel : dfControl { public string Text = ""; }
public class dfProgressBar : dfControl { public float Value; }

public class dfSlider : dfControl
{
    float value;
    public float Value
    {
        get => value;
        set
        {
            if (this.value == value) return;
            this.value = value;
            Host.Raise(this, "OnValueChanged", this, value);
        }
    }
}

public class dfFollowObject : MonoBehaviour { public GameObject attach; }

public class dfTweenPlayableBase : MonoBehaviour
{
    public bool IsPlaying;
    public void Play() => IsPlaying = true;
}

public class dfTweenGroup : MonoBehaviour
{
    public List<dfTweenPlayableBase> Tweens = new List<dfTweenPlayableBase>();
}

public class dfMouseEventArgs { }
public class dfTouchEventArgs { }
public class dfDragEventArgs { }
public class dfFocusEventArgs { }
public class dfKeyEventArgs { }
public class dfGestureBase { }
public class dfRenderData { }
public class dfTouchInfo { }
public class dfList<T> { }

public class dfEventCategoryAttribute : Attribute
{
    public dfEventCategoryAttribute(string category) { }
}
