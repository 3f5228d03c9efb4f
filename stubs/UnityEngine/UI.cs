// Stand-in for the Unity engine's uGUI: RectTransform, Canvas, Text, Image, Button (onClick, interactable),
// InputField and UnityEvent. Nothing is drawn; the host lists what is active.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		// In the stand-in, the anchored position is the local position.
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		/// <summary>
		/// The size comes from sizeDelta alone, unlike Unity, where anchors set apart add the
		/// parent's size to it.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
	}

	public class Canvas : Behaviour
	{
		public float scaleFactor = 1;
		public string sortingLayerName = "Default";
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	/// <summary>A call set in the inspector: a method by name on a target object, with an optional argument.</summary>
	[Serializable]
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		public object argument;
		public bool hasArgument;
	}

	[Serializable]
	public class UnityEventBase
	{
		public List<PersistentCall> persistentCalls = new List<PersistentCall>();
		[NonSerialized] internal List<Delegate> listeners = new List<Delegate>();
		/// <summary>Host: wires the event to a method of a scene object, as the inspector would.</summary>
		public void AddPersistentListener(Object target, string methodName) { persistentCalls.Add(new PersistentCall { target = target, methodName = methodName }); }
		public void AddPersistentListener(Object target, string methodName, object argument) { persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument, hasArgument = true }); }
		public void RemoveAllListeners() { Listeners.Clear(); }
		internal List<Delegate> Listeners { get { return listeners ?? (listeners = new List<Delegate>()); } }
		protected void InvokeAll(object[] args)
		{
			foreach (PersistentCall c in persistentCalls.ToList())
			{
				if (!c.target) continue;
				object[] a = c.hasArgument ? new[] { c.argument } : args;
				MethodInfo m = c.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == c.methodName && x.GetParameters().Length == (a == null ? 0 : a.Length));
				if (m == null) { Debug.LogError("No method " + c.methodName + " on " + c.target.name); continue; }
				try { m.Invoke(c.target, a); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			}
			foreach (Delegate d in Listeners.ToList()) d.DynamicInvoke(args);
		}
	}
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction a) { Listeners.Add(a); }
		public void Invoke() { InvokeAll(null); }
	}
	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke(T0 arg) { InvokeAll(new object[] { arg }); }
	}
}

namespace UnityEngine.UI
{
	public class UIBehaviour : MonoBehaviour { }
	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public Material material;
		public bool raycastTarget = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public virtual void SetNativeSize() { }
	}
	public class MaskableGraphic : Graphic { public bool maskable = true; }

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
		public bool fillClockwise = true;
		public override void SetNativeSize()
		{
			if (sprite != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public bool supportRichText = true;
		public float lineSpacing = 1;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
		public bool IsInteractable() { return interactable && enabled; }
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		/// <summary>Host: a player's click, which does nothing on a button that can't be used.</summary>
		public bool Click()
		{
			if (!IsInteractable() || !gameObject.activeInHierarchy) return false;
			onClick.Invoke();
			return true;
		}
	}

	public class InputField : Selectable
	{
		[Serializable] public class SubmitEvent : UnityEvent<string> { }
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		public string m_Text = "";
		public Text textComponent;
		public int characterLimit;
		public SubmitEvent onEndEdit = new SubmitEvent();
		public OnChangeEvent onValueChange = new OnChangeEvent();
		public string text
		{
			get { return m_Text; }
			set
			{
				// The change event fires on every set, even with the same text, unlike Unity,
				// which returns early when the text is unchanged.
				m_Text = value ?? "";
				if (characterLimit > 0 && m_Text.Length > characterLimit) m_Text = m_Text.Substring(0, characterLimit);
				if (textComponent != null) textComponent.text = m_Text;
				onValueChange.Invoke(m_Text);
			}
		}
	}
}
