/*
 * Debug helpers: one logs every public static value of OGConstant by reflection, the other
 * searches the loaded GameObjects for components whose script is missing.
 */
using System.Reflection;
using System.Text;
using UnityEngine;

public static class OGConstantUtil
{
	public const string TechnologyVersion = "1.0";

	/// <summary>
	/// Every constant of OGConstant, one "name = value" a line.
	/// </summary>
	public static string PrintOGConstant()
	{
		StringBuilder sb = new StringBuilder("[ OGConstant ]\n");
		// Public static fields include const ones, and GetValue(null) reads them without an
		// instance.
		foreach (FieldInfo field in typeof(OGConstant).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			object value = field.GetValue(null);
			// A string is also IEnumerable, so it is excluded here; any other collection prints
			// its items joined by commas instead of its type name.
			if (value is System.Collections.IEnumerable list && !(value is string))
			{
				value = string.Join(", ", System.Linq.Enumerable.Cast<object>(list));
			}
			sb.AppendFormat("{0} = {1}\n", field.Name, value);
		}
		return sb.ToString();
	}

	public static void _PrintOGConstant()
	{
		Debug.Log(PrintOGConstant());
	}

	/// <summary>
	/// Logs each GameObject that holds a component whose script is missing.
	/// </summary>
	public static void FindMissingScriptInAllGameObjects()
	{
		int missing = 0;
		GameObject[] all = Object.FindObjectsOfType<GameObject>();
		foreach (GameObject go in all)
		{
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c == null)
				{
					missing++;
					Debug.LogWarning("Missing script in GameObject: " + go.name);
				}
			}
		}
		Debug.Log(string.Format("[ OGConstantUtil ] Searched {0} GameObjects, found {1} missing script(s)", all.Length, missing));
	}
}
