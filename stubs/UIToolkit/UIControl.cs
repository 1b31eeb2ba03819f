// Part of the stand-in for the sprite/UI toolkit: the base of the controls. Click() is what a user's
// tap does: when enabled, the control takes its new state, its value-changed delegate is called and
// methodToInvoke is called by name on scriptWithMethodToInvoke.
using System.Reflection;
using UnityEngine;

public class UIControl : SpriteRoot, IUIObject
{
	public string methodToInvoke = "";
	public MonoBehaviour scriptWithMethodToInvoke;
	protected bool m_controlIsEnabled = true;
	EZValueChangedDelegate _changed;

	public virtual bool controlIsEnabled { get { return m_controlIsEnabled; } set { m_controlIsEnabled = value; } }

	public void SetValueChangedDelegate(EZValueChangedDelegate del) { _changed = del; }

	protected void ValueChanged()
	{
		if (_changed != null)
			_changed(this);
	}

	protected virtual void OnClicked() { }

	public void Click()
	{
		if (!controlIsEnabled)
			return;
		OnClicked();
		ValueChanged();
		if (scriptWithMethodToInvoke == null || string.IsNullOrEmpty(methodToInvoke))
			return;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		for (var t = scriptWithMethodToInvoke.GetType(); t != null; t = t.BaseType)
		{
			var m = t.GetMethod(methodToInvoke, flags | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			if (m != null)
			{
				m.Invoke(scriptWithMethodToInvoke, null);
				return;
			}
		}
		Debug.LogWarning("no method " + methodToInvoke + " on " + scriptWithMethodToInvoke.GetType().Name);
	}
}
