// Stand-in for the Unity engine: Canvas, CanvasGroup and the UI components (not Unity's code).
// Nothing is drawn and there is no event system: the components keep their values, and the host
// clicks a button with Button.Click().
using System;
using UnityEngine.Events;

namespace UnityEngine
{
    // A screen-space canvas covering the screen.
    public sealed class Canvas : Behaviour
    {
        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }
    }

    public sealed class CanvasGroup : Behaviour
    {
        float alpha_ = 1f;
        bool interactable_ = true;
        bool blocksRaycasts_ = true;
        bool ignoreParentGroups_;

        // Clamped to 0..1, as in Unity.
        public float alpha { get { return alpha_; } set { alpha_ = Mathf.Clamp01(value); } }
        public bool interactable { get { return interactable_; } set { interactable_ = value; } }
        public bool blocksRaycasts { get { return blocksRaycasts_; } set { blocksRaycasts_ = value; } }
        public bool ignoreParentGroups { get { return ignoreParentGroups_; } set { ignoreParentGroups_ = value; } }
    }
}

namespace UnityEngine.UI
{
    // Abstract in Unity; here it can be added (e.g. by RequireComponent) as a plain coloured graphic.
    public class Graphic : Behaviour
    {
        Color color_ = new Color(1f, 1f, 1f, 1f);

        protected Graphic() { }

        public virtual Color color { get { return color_; } set { color_ = value; } }
    }

    public class MaskableGraphic : Graphic
    {
        protected MaskableGraphic() { }
    }

    public class Text : MaskableGraphic
    {
        string text_ = "";
        public virtual string text { get { return text_; } set { text_ = value ?? ""; } }
    }

    public class Image : MaskableGraphic
    {
    }

    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
    }

    public class Selectable : Behaviour
    {
        bool interactable_ = true;
        SpriteState spriteState_;
        public SpriteState spriteState { get { return spriteState_; } set { spriteState_ = value; } }

        // Its own flag and those of the CanvasGroups above it, up to one that ignores its parents.
        public virtual bool IsInteractable()
        {
            if (!interactable_) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (var group in t.GetComponents<CanvasGroup>())
                {
                    if (!group.enabled) continue;
                    if (!group.interactable) return false;
                    stop |= group.ignoreParentGroups;
                }
                if (stop) break;
            }
            return true;
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent onClick_ = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return onClick_; } set { onClick_ = value; } }

        // Host helper (not Unity API): a click as the event system delivers it; ignored when the
        // button is inactive, disabled or not interactable.
        public void Click()
        {
            if (!isActiveAndEnabled || !IsInteractable()) return;
            onClick_.Invoke();
        }
    }

    public class Slider : Selectable
    {
    }
}
