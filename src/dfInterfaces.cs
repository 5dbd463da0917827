/*
 * Contracts for control hosts, multi-buffer renderers, touch input, keyboard and mouse input, data
 * binding and observable values. IInputAdapter puts key, axis and mouse-button queries behind an
 * interface. IDFTouchInputSource exposes touches both as a list and by count and index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public interface IDFControlHost
{
	T AddControl<T>() where T : dfControl;
	dfControl AddControl(Type controlType);
	void AddControl(dfControl child);
	dfControl AddPrefab(GameObject prefab);
}

public interface IDFMultiRender
{
	/// <summary>
	/// Returns a list of render data rather than a single buffer, for controls that produce
	/// several.
	/// </summary>
	dfList<dfRenderData> RenderMultiple();
}

public interface IDFTouchInputSource
{
	int TouchCount { get; }
	IList<dfTouchInfo> Touches { get; }
	void Update();
	dfTouchInfo GetTouch(int index);
}

public interface IDataBindingComponent
{
	void Bind();
	void Unbind();
}

public interface IInputAdapter
{
	bool GetKeyDown(KeyCode key);
	bool GetKeyUp(KeyCode key);
	float GetAxis(string axisName);
	Vector2 GetMousePosition();
	bool GetMouseButton(int button);
	bool GetMouseButtonDown(int button);
	bool GetMouseButtonUp(int button);
}

public interface IObservableValue
{
	object Value { get; }
	bool HasChanged { get; }
}
